/// <summary>
/// One daily quest of the table: its localization key, the count it requires, the screen it goes to
/// and its TypeDailyQuest.
/// </summary>
public class DailyQuest
{
    public string name;
    public int require;
    public int go;
    public int type;
}
