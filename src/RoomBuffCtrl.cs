using System.Collections.Generic;
using UnityEngine;

public class RoomBuffCtrl : MonoBehaviour
{
    public static RoomBuffCtrl Instance;

    public RoomBuffButton[] objs;
    public Sprite[] icons;

    void Awake()
    {
        Instance = this;

    }
    // Start is called before the first frame update
    void Start()
    {
        Init();
    }

    /// <summary>
    /// Buttons are filled in order from the config list, which needs at least as many entries as
    /// objs, and each Icon must be a valid index into icons.
    /// </summary>
    public void Init()
    {
        List<RoomBuff> buffs = DataTool.Instance.GetRoomBuff();
        for(int i = 0; i < objs.Length; i++)
        {
            string name = buffs[i].Name;
            Sprite sprite = icons[buffs[i].Icon];
            int type = buffs[i].Type;
            string mess = buffs[i].Mess;
            objs[i].SetData(name, sprite,type,mess);
        }

    }






    // Update is called once per frame
    void Update()
    {
        
    }
}
