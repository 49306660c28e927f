using GameEventBus.Events;

//This event sends when a character speaks, the speaker and the dialog
public class CharacterSpeaksEvent : EventBase
{
    public Character character;
    public string speachText;

    /// <summary>
    /// Pairs the speaking character with the line they say.
    /// </summary>
    public CharacterSpeaksEvent(Character character, string speachText)
    {
        this.character = character;
        this.speachText = speachText;
    }
}
