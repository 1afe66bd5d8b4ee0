/*
 * Editor-creatable asset that only stores the day and week sprite arrays.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "Example/Create DayWeekImageObject Instance")]
public class DayWeekImageObject : ScriptableObject {
  public Sprite[]   day;
  public Sprite[]   week;
}
