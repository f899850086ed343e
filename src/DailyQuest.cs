/// <summary>
/// One daily quest of the table: its localization key, the count it requires and the screen it goes to.
/// </summary>
public class DailyQuest
{
    public string name;
    public int require;
    public int go;
}
