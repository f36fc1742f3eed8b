/// <summary>
/// The localization service bound in the context; the texts are read through LocalizationManager.GetText.
/// </summary>
public interface ILocalization
{
}
