/// <summary>
/// An empty model with no fields, whose constructor does nothing.
/// </summary>
public class CokingZalvolioModel
{
    public CokingZalvolioModel()
    {
    }
}
