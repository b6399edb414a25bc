/*
 * A component whose GetBatteryLevel method receives a battery level string, logs it, and
 * dispatches it unchanged as the GetBatteryLevel event.
 */
using UnityEngine;

public class IOSCallTools : MonoBehaviour
{
    //获取电量
    void GetBatteryLevel(string _level)
    {
        LogUtil.debug("_level_level_level_level_level_level_level_level_level_level_level_level_level_level_level_level_level---------------" + _level);
        Dispatcher.dispatchEvent(EventName.GetBatteryLevel, _level);
    }

}
