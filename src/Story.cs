/// <summary>
/// Holds one quest story. Every property is set once in the constructor: the name, prolog, quest
/// text, three options, the correct option, epilog and type, plus an icon path for the prolog, each
/// option and the epilog. Only the public Done field changes later. HeroicStories builds these from
/// its JSON resource and sets Done from PlayerPrefs on load and after a correct answer. Name also
/// forms the PlayerPrefs key that records completion, so two stories with the same name would share
/// one done flag.
/// </summary>
public class Story
{
    public bool Done;

    public Story(string name, string prolog, string quest, string option1, string option2, string option3,
        QuestOptionSet correctOption, string epilog, StoryType type, string prologIconPath, string option1IconPath,
        string option2IconPath, string option3IconPath, string epilogIconPath)
    {
        Name = name;
        Prolog = prolog;
        Quest = quest;
        OptionFirst = option1;
        OptionSecond = option2;
        OptionThird = option3;
        CorrectOption = correctOption;
        Epilog = epilog;
        Type = type;
        PrologIconPath = prologIconPath;
        OptionFirstIconPath = option1IconPath;
        OptionSecondIconPath = option2IconPath;
        OptionThirdIconPath = option3IconPath;
        EpilogIconPath = epilogIconPath;
    }

    public string Name { get; private set; }

    public string Prolog { get; private set; }

    public string Quest { get; private set; }

    public string OptionFirst { get; private set; }

    public string OptionSecond { get; private set; }

    public string OptionThird { get; private set; }

    public QuestOptionSet CorrectOption { get; private set; }

    public string Epilog { get; private set; }

    public StoryType Type { get; private set; }

    public string PrologIconPath { get; private set; }

    public string OptionFirstIconPath { get; private set; }

    public string OptionSecondIconPath { get; private set; }

    public string OptionThirdIconPath { get; private set; }

    public string EpilogIconPath { get; private set; }
}
