using hgutil;

/// <summary>
/// Social quests count events on the game services; each event is counted under its class name.
/// </summary>
public static class SocialQuestManager
{
    public abstract class QuestEvent
    {
    }

    public class PurchaseAItemEvent : QuestEvent
    {
    }

    public class PurchaseADecoItemEvent : QuestEvent
    {
    }

    public static void CallEvent(QuestEvent questEvent)
    {
        GameServices.IncrementEvent(questEvent.GetType().Name, 1);
    }
}
