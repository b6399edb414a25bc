using UnityEngine;
using UnityEngine.UI;

public class WriteLogFile : MonoBehaviour
{
    BoxCollider boxCollider;
    // Start is called before the first frame update
    void Start()
    {
        DebugTrace.Instance.SetLogOptions(true, 2, LogType.Log, true);
        DebugTrace.Instance.StartTrace();
    }

    void OnApplicationQuit()
    {
        // Closes the trace on quit so the log is ended cleanly.
        DebugTrace.Instance.CloseTrace();
    }
}
