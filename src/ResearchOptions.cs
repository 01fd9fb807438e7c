/// <summary>
/// The options of a research run that ResearchDataset carries; nothing reads a member of it yet.
/// </summary>
public sealed class ResearchOptions
{
}
