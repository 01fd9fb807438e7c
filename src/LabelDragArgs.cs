using System;

/// <summary>
/// Event data of DraggableLabel's drag (ItemChangedHandler).
/// </summary>
public sealed class LabelDragArgs : EventArgs
{
}
