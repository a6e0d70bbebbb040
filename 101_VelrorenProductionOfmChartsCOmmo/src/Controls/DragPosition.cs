namespace Velroren.Production.Ofm.Charts.Common.Controls
{
    /// <summary>
    /// Handle or edge being dragged; None means no drag is active.
    /// </summary>
    enum DragPosition
    {
        LeftTop,
        LeftBottom,
        RightTop,
        RightBottom,
        LeftStretch,
        RightStretch,
        TopStretch,
        BottomStretch,
        None
    }
}
