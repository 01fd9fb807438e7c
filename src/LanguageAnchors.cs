/// <summary>
/// Anchors for AppState.GetResourceManagerByLanguage, which finds the Gujarati, Tamil and Bengali
/// resource sets (LeoPalmNet.LangGujarati, LeoPalmNet.LangTamil, LeoPalmNet.LangBengali) in the
/// assembly that holds these classes.
/// </summary>
internal sealed class GujaratiResources
{
}

internal sealed class TamilResources
{
}

internal sealed class LangBengaliResources
{
}
