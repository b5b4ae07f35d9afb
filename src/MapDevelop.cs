/*
 * Shows map progress as "opened/total". It reads the "score_table/opened" and "score_table/total"
 * counts from InstanceM.GetScore(), with a default of 0 for each. The label starts at 0 over
 * (total - 2), and NumJumper then counts up to the opened count with the same denominator. For
 * example, a total of 12 and 5 opened counts from 0/10 to 5/10.
 */
using UnityEngine;
using Logic;

public class MapDevelop : MonoBehaviour
{

    public UILabel label;
    private int maps;
    private int totalmaps;

    void Start()
    {
        Scheduler.Call(delegate
                           {
                               Dbase score = InstanceM.GetScore();

                               maps =  score.Query("score_table/opened", 0);
                               totalmaps = score.Query("score_table/total", 0);


                               var j = GetComponent<NumJumper>();

                               if (label)
                               {
                                   // Two is subtracted from the total, both here and in the
                                   // denominator passed to NumJumper.
                                   label.text = string.Format("{0}/{1}", 0, totalmaps-2);
                               }
                               if (j)
                               {
                                   // Jump is given the denominator, so NumJumper shows "i/secNum"
                                   // whenever that value is above 0.
                                   j.Jump(maps, totalmaps-2);
                               }
                           }
            );

    }
}
