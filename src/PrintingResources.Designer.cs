using System;
using System.Linq;
using System.Resources;
using System.Windows;
using System.Windows.Controls;
using System.IO;
using System.Reflection;
using System.Windows.Markup;
using Microsoft.Win32;
using System.Printing;
using System.Globalization;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Windows.Xps;

[global::System.Diagnostics.DebuggerNonUserCodeAttribute(), global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
internal sealed class PrintingResources
{
    private static global::System.Resources.ResourceManager resourceMan;
    private static global::System.Globalization.CultureInfo resourceCulture;

	internal static global::System.Resources.ResourceManager GetResourceManager()
	{
		if (object.ReferenceEquals(resourceMan, null))
		{
            global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("SolvoTix.Properties.Resources", typeof(PrintingResources).Assembly);
			resourceMan = temp;
		}
		return resourceMan;
	}
    internal static global::System.Globalization.CultureInfo GetResourceCulture()
    {
        return resourceCulture;
    }
    internal static void SetResourceCulture(global::System.Globalization.CultureInfo value)
    {
        resourceCulture = value;
    }
    internal PrintingResources()
	{
	}
}
public sealed class FilteredFileList : ObservableCollection<FileSystemInfo>
{
	public FilteredFileList(string path, string[] exts, string LvnDocFilNm) 
    {
        Directory = path;
        if (string.IsNullOrEmpty(path))
        {
            return;
        }
        FileSystemInfo[] items = new DirectoryInfo(path).GetFileSystemInfos();
        foreach (FileSystemInfo item in items)
        {
            if ((item.Attributes & FileAttributes.Hidden) != FileAttributes.Hidden && exts.Contains(item.Extension) && item.Name != LvnDocFilNm)
            {
                base.Add(item);
            }
        }

    }
    public string Directory;
}
