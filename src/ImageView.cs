/*
 * A ListView view that finds its own style and its item style under component resource keys built
 * from its runtime type, with the ids ImageView and ImageViewItem.
 */
#pragma warning disable 1591

public sealed class ImageView : global::System.Windows.Controls.ViewBase
{
    protected override object DefaultStyleKey
    {
        get
        {
            return new global::System.Windows.ComponentResourceKey(base.GetType(), "ImageView");
        }
    }

    protected override object ItemContainerDefaultStyleKey
    {
        get
        {
            return new global::System.Windows.ComponentResourceKey(base.GetType(), "ImageViewItem");
        }
    }
}
