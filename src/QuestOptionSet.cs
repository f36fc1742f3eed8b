/// <summary>
/// Numbered as the option1..option3 keys of the stories data.
/// </summary>
public enum QuestOptionSet
{
    First = 1,
    Second,
    Third
}
