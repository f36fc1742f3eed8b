/*
 * One advice entry with a fixed id, text and type. It also has a viewed flag that starts false and
 * a duration that ZalvolioAdviceService.Get sets when it hands the entry out.
 */
using Zenject;

public class ZalvolioAdviceModel
{
    public ZalvolioAdviceModel(int id, string text, ZalvolioAdviceType type)
    {
        this.Id = id;
        this.Text = text;
        this.Type = type;

        this.HasBeenViewed = false;
    }

    public int Id { get; private set; }
    public string Text { get; private set; }
    public ZalvolioAdviceType Type { get; private set; }

    public bool HasBeenViewed {
        get;
        set;
    }

    public float Duration
    {
        get;
        set;
    }
}
