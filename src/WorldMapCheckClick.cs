using UnityEngine;
using UnityEngine.EventSystems;

public class WorldMapCheckClick : MonoBehaviour
{
    bool isCheckMouse=false;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // setCheck arms this. The next left-button release calls Lua once and then disarms it.
        if (isCheckMouse)
        {
            if (Input.GetMouseButtonUp(0)) {
                LuaManager.Instance.CallFunction("UIAllWorldWarModule.MouseUp", gameObject);
                isCheckMouse = false;

            }
            
        }
    }

    public void setCheck() {
        isCheckMouse = true;
    }


}
