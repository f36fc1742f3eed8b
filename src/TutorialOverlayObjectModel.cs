/// <summary>
/// Pairs a tutorial screen with its canvas order, both set only by the constructor.
/// </summary>
public class TutorialOverlayObjectModel
{
    public TutorialOverlayObjectModel(TutorialScreen screen, int order)
    {
        this.Screen = screen;
        this.CanvasOrder = order;
    }

    public TutorialScreen Screen { get; private set; }

    public int CanvasOrder { get; private set; }
}
