/*
 * One quest row. A tap flips expanded and publishes an expand or collapse event for its quest,
 * which QuestMenu uses to redraw the list. RenderQuest sets the label, turns the indicator to -90
 * degrees when expanded, and shows the side-quest image for quests outside the main line.
 */
using UnityEngine;
using UnityEngine.UI;

public class QuestEntry : BaseGameSystem
{

    public Text label;
    public GameObject openIndicator;
    public QuestDefinition quest;
    public GameObject sideQuestImage;

    public bool expanded = false;

    public void OnTap() {
        expanded = !expanded;
        if(expanded) {
            GC().Bus.Publish<QuestEntryExpandedEvent>(new QuestEntryExpandedEvent(quest));
        } else {
            GC().Bus.Publish<QuestEntryCollapsedEvent>(new QuestEntryCollapsedEvent(quest));
        }
    }

    public void RenderQuest(QuestDefinition quest, bool expanded) {

        this.quest = quest;
        label.text = quest.GetQuestName();

        this.expanded = expanded;
        if (this.expanded) {
            openIndicator.transform.rotation = Quaternion.Euler(0,0,-90);
        } else {
            openIndicator.transform.rotation = Quaternion.Euler(0, 0, 0);
        }

        sideQuestImage.SetActive(!quest.mainQuestLine);

        
    }
   
}
