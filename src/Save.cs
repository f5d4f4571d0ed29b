/*
 * Stores and restores player progress and settings on disk, keeping each value in its own file
 * under Application.persistentDataPath. Every save method builds its file path into the shared
 * path field, converts the value to text (JSON via LitJson for lists and objects), encrypts it
 * with RijndaelEncrypt, and writes the Base64 result as one length-prefixed string. Each load
 * method reverses this: ReadString, RijndaelDecrypt, then parse or return the text. When its file
 * is missing, a loader returns a fixed default, and a few of them also write that default. Other
 * code reaches the component through the static Instance, which exists only once Awake has run.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

/// <summary>
/// 存储游戏
/// </summary>
public class Save : MonoBehaviour
{

    /// <summary>
    /// Shared scratch field holding the file path. Every save, load and delete method overwrites it
    /// before opening a file, so a value left by an earlier call is never read back.
    /// </summary>
    string path;
    /// <summary>
    /// 储存游戏
    /// </summary>
    public static Save Instance { get; private set; }
    /// <summary>
    /// Unity calls this once when the component loads. Calls through Instance made before then find
    /// a null Instance.
    /// </summary>
    void Awake()
    {
        // Each Awake overwrites the static reference, so if several Save components exist,
        // Instance points at whichever woke last.
        Instance = this;
        //存储路径
        path = Application.persistentDataPath + "/SaveData.dat";
        // Logs the data path to the Unity console so the save folder can be found on the device.
        print(path);
    }

    /// <summary>
    /// 存储名称
    /// </summary>
    /// <param name="Name"></param>
    public void Save_Data_Name(string Name)
    {
        // Every saver follows the same pattern: one value per file, with the file name pairing it
        // with its loader. This one pairs with load_Data_Name.
        path = Application.persistentDataPath + "/SaveData_N.dat";

        // FileMode.Create makes the file or truncates an existing one, so each call replaces the
        // earlier content instead of appending to it.
        FileStream fileStream = new FileStream(path, FileMode.Create);
        BinaryWriter binaryWriter = new BinaryWriter(fileStream);
        // The name is encrypted as UTF-8 text. The resulting Base64 string is what reaches the
        // disk.
        string en = RijndaelEncrypt(Name, "REPLACE_WITH_32_CHAR_SECRET_KEY!");
        // BinaryWriter.Write(string) writes a 7-bit encoded length prefix and then the UTF-8
        // bytes. A 24-character Base64 string becomes one length byte (24) followed by 24 bytes,
        // which is the exact layout BinaryReader.ReadString expects.
        binaryWriter.Write(en);
        // Closing the FileStream flushes its buffered bytes to the file and releases the handle,
        // so the file can be opened again.
        fileStream.Close();
    }
    /// <summary>
    /// 存储音乐
    /// </summary>
    /// <param name="music"></param>
    public void Save_Data_Music(int music)
    {
        // Concatenating with an empty string gives the same text as music.ToString(). If this file
        // was never written, load_Data_Music returns "1".
        path = Application.persistentDataPath + "/SaveData_U.dat";

        FileStream fileStream = new FileStream(path, FileMode.Create);
        BinaryWriter binaryWriter = new BinaryWriter(fileStream);
        string en = RijndaelEncrypt(music + "", "REPLACE_WITH_32_CHAR_SECRET_KEY!");
        binaryWriter.Write(en);
        fileStream.Close();
    }

    /// <summary>
    /// 存储金币
    /// </summary>
    /// <param name="Gold"></param>
    public void Save_Data_Gold(int Gold)
    {
        // Gold is stored as decimal text, for example 250 becomes "250". load_Data_Gold returns it
        // as a string, and callers must parse it.
        path = Application.persistentDataPath + "/SaveData_G.dat";

        FileStream fileStream = new FileStream(path, FileMode.Create);
        BinaryWriter binaryWriter = new BinaryWriter(fileStream);
        string en = RijndaelEncrypt(Gold.ToString(), "REPLACE_WITH_32_CHAR_SECRET_KEY!");
        binaryWriter.Write(en);
        fileStream.Close();
    }

    /// <summary>
    /// 存储钻石
    /// </summary>
    /// <param name="de"></param>
    public void Save_Data_Devile(int de)
    {
        // Written to SaveData_De.dat, which load_Data_Devil reads back. A missing file loads as
        // "0".
        path = Application.persistentDataPath + "/SaveData_De.dat";

        FileStream fileStream = new FileStream(path, FileMode.Create);
        BinaryWriter binaryWriter = new BinaryWriter(fileStream);
        string en = RijndaelEncrypt(de.ToString(), "REPLACE_WITH_32_CHAR_SECRET_KEY!");
        binaryWriter.Write(en);
        fileStream.Close();
    }

    /// <summary>
    /// 存储最高分
    /// </summary>
    /// <param name="maxscore"></param>
    public void Save_Data_Max(int maxscore)
    {
        // Read back by load_Data_Max. The value is only written here, and no comparison with the
        // stored maximum happens in this method.
        path = Application.persistentDataPath + "/SaveData_M.dat";

        FileStream fileStream = new FileStream(path, FileMode.Create);
        BinaryWriter binaryWriter = new BinaryWriter(fileStream);
        string en = RijndaelEncrypt(maxscore.ToString(), "REPLACE_WITH_32_CHAR_SECRET_KEY!");
        binaryWriter.Write(en);
        fileStream.Close();
    }

    /// <summary>
    /// 猫粮刷新
    /// </summary>
    public void Save_Data_AdDay_Maofood()
    {
        // Stores today's date rather than a passed value. load_Data_ADTime_mao returns the same
        // text, or "0" if the file is missing.
        path = Application.persistentDataPath + "/SaveData_Day_mao.dat";

        FileStream fileStream = new FileStream(path, FileMode.Create);
        BinaryWriter binaryWriter = new BinaryWriter(fileStream);
        // ToShortDateString uses the local clock and the current culture's short date pattern. The
        // stored text can only be compared reliably with a string produced the same way on the
        // same device settings.
        string en = RijndaelEncrypt(DateTime.Now.ToShortDateString() + "", "REPLACE_WITH_32_CHAR_SECRET_KEY!");
        binaryWriter.Write(en);
        fileStream.Close();
    }

    /// <summary>
    /// 极速精英值
    /// </summary>
    /// <param name="jsEmenySum"></param>
    public void save_JsEmenyCount(int jsEmenySum)
    {
        // Paired with load_jsEenyCount, which reads SaveData_S.dat and returns "0" when nothing
        // was saved.
        path = Application.persistentDataPath + "/SaveData_S.dat";

        FileStream fileStream = new FileStream(path, FileMode.Create);
        BinaryWriter binaryWriter = new BinaryWriter(fileStream);
        string en = RijndaelEncrypt(jsEmenySum.ToString(), "REPLACE_WITH_32_CHAR_SECRET_KEY!");
        binaryWriter.Write(en);
        fileStream.Close();
    }

    /// <summary>
    /// 最大层
    /// </summary>
    /// <param name="maxCeng"></param>
    public void save_MaxCeng(int maxCeng)
    {
        // Paired with load_MaxCeng. The value is stored as given, with no range check.
        path = Application.persistentDataPath + "/SaveData_Ce.dat";

        FileStream fileStream = new FileStream(path, FileMode.Create);
        BinaryWriter binaryWriter = new BinaryWriter(fileStream);
        string en = RijndaelEncrypt(maxCeng.ToString(), "REPLACE_WITH_32_CHAR_SECRET_KEY!");
        binaryWriter.Write(en);
        fileStream.Close();
    }

    /// <summary>
    /// 极速精英放大
    /// </summary>
    /// <param name="sf"></param>
    public void save_Suofang(int sf)
    {
        // Paired with load_Suofang, whose default for a missing file is "0".
        path = Application.persistentDataPath + "/SaveData_SF.dat";

        FileStream fileStream = new FileStream(path, FileMode.Create);
        BinaryWriter binaryWriter = new BinaryWriter(fileStream);
        string en = RijndaelEncrypt(sf + "", "REPLACE_WITH_32_CHAR_SECRET_KEY!");
        binaryWriter.Write(en);
        fileStream.Close();
    }

    /// <summary>
    /// 存储最大的血
    /// </summary>
    /// <param name="maxHp"></param>
    public void save_MaxHp(int maxHp)
    {
        // Paired with load_maxHp. Until this method has run once, the loader reports "3".
        path = Application.persistentDataPath + "/SaveData_H.dat";

        FileStream fileStream = new FileStream(path, FileMode.Create);
        BinaryWriter binaryWriter = new BinaryWriter(fileStream);
        string en = RijndaelEncrypt(maxHp.ToString(), "REPLACE_WITH_32_CHAR_SECRET_KEY!");
        binaryWriter.Write(en);
        fileStream.Close();
    }

    /// <summary>
    /// 存储玩家类型
    /// </summary>
    /// <param name="player_Type"></param>
    public void Save_Player(int player_Type)
    {
        // load_Player_Type turns "1" into Bow_Player. Any other stored number, including 0 and
        // out-of-range values, loads as NorMal_Player.
        path = Application.persistentDataPath + "/SaveData_Player.dat";

        FileStream fileStream = new FileStream(path, FileMode.Create);
        BinaryWriter binaryWriter = new BinaryWriter(fileStream);
        string en = RijndaelEncrypt(player_Type.ToString(), "REPLACE_WITH_32_CHAR_SECRET_KEY!");
        binaryWriter.Write(en);
        fileStream.Close();
    }

    /// <summary>
    /// 存储健康食品数量
    /// </summary>
    /// <param name="food"></param>
    public void save_Food(int food)
    {
        // Paired with load_Food, which returns "0" when the file is absent.
        path = Application.persistentDataPath + "/SaveData_Food.dat";

        FileStream fileStream = new FileStream(path, FileMode.Create);
        BinaryWriter binaryWriter = new BinaryWriter(fileStream);
        string en = RijndaelEncrypt(food.ToString(), "REPLACE_WITH_32_CHAR_SECRET_KEY!");
        binaryWriter.Write(en);
        fileStream.Close();
    }

    /// <summary>
    /// 猫跟随
    /// </summary>
    /// <param name="gensui"></param>
    public void save_MaoGensui(int gensui)
    {
        // Paired with load_MaoGensui. The integer is stored as given, and its meaning is left to
        // the caller.
        path = Application.persistentDataPath + "/SaveData_MaoGensui.dat";

        FileStream fileStream = new FileStream(path, FileMode.Create);
        BinaryWriter binaryWriter = new BinaryWriter(fileStream);
        string en = RijndaelEncrypt(gensui.ToString(), "REPLACE_WITH_32_CHAR_SECRET_KEY!");
        binaryWriter.Write(en);
        fileStream.Close();
    }

    /// <summary>
    /// 猫信次数
    /// </summary>
    /// <param name="xin"></param>
    public void save_MaoXin(int xin)
    {
        // SaveData_Mao.dat is a different file from SaveData_Day_mao.dat, so this count and the
        // date saved by Save_Data_AdDay_Maofood never overwrite each other.
        path = Application.persistentDataPath + "/SaveData_Mao.dat";

        FileStream fileStream = new FileStream(path, FileMode.Create);
        BinaryWriter binaryWriter = new BinaryWriter(fileStream);
        string en = RijndaelEncrypt(xin.ToString(), "REPLACE_WITH_32_CHAR_SECRET_KEY!");
        binaryWriter.Write(en);
        fileStream.Close();
    }

    /// <summary>
    /// 存储碎片
    /// </summary>
    /// <param name="key"></param>
    public void save_Key(int key)
    {
        // load_Data_Key returns true only when the stored text is exactly "1". Saving 0, 2 or any
        // other number reads back as false.
        path = Application.persistentDataPath + "/SaveData_K.dat";

        FileStream fileStream = new FileStream(path, FileMode.Create);
        BinaryWriter binaryWriter = new BinaryWriter(fileStream);
        string en = RijndaelEncrypt(key + "", "REPLACE_WITH_32_CHAR_SECRET_KEY!");
        binaryWriter.Write(en);
        fileStream.Close();
    }

    /// <summary>
    /// 存储碎片
    /// </summary>
    /// <param name="key"></param>
    public void save_DiXiashi_Key(int key)
    {
        // Uses its own file, SaveData_KD.dat, so it never overwrites save_Key.
        // load_Data_DiXiaShi_Key applies the same "1"-only check.
        path = Application.persistentDataPath + "/SaveData_KD.dat";

        FileStream fileStream = new FileStream(path, FileMode.Create);
        BinaryWriter binaryWriter = new BinaryWriter(fileStream);
        string en = RijndaelEncrypt(key + "", "REPLACE_WITH_32_CHAR_SECRET_KEY!");
        binaryWriter.Write(en);
        fileStream.Close();
    }

    /// <summary>
    /// 储存观看时间
    /// </summary>
    public void Save_Data_AdDay()
    {
        // Records today's short date in SaveData_D.dat for load_Data_ADTime. The missing-file
        // default "0" never matches any date text.
        path = Application.persistentDataPath + "/SaveData_D.dat";

        FileStream fileStream = new FileStream(path, FileMode.Create);
        BinaryWriter binaryWriter = new BinaryWriter(fileStream);
        string en = RijndaelEncrypt(DateTime.Now.ToShortDateString() + "", "REPLACE_WITH_32_CHAR_SECRET_KEY!");
        binaryWriter.Write(en);
        fileStream.Close();
    }

    /// <summary>
    /// 储存观看时间
    /// </summary>
    public void Save_Data_Devil_AdDay()
    {
        // Same date record as Save_Data_AdDay, but in SaveData_DDa.dat, read by
        // load_Data_Devil_ADTime.
        path = Application.persistentDataPath + "/SaveData_DDa.dat";

        FileStream fileStream = new FileStream(path, FileMode.Create);
        BinaryWriter binaryWriter = new BinaryWriter(fileStream);
        string en = RijndaelEncrypt(DateTime.Now.ToShortDateString() + "", "REPLACE_WITH_32_CHAR_SECRET_KEY!");
        binaryWriter.Write(en);
        fileStream.Close();
    }

    /// <summary>
    /// 储存时间
    /// </summary>
    public void Save_Data_AdLuck()
    {
        // Date record in SaveData_Luck.dat, read by load_Data_ADLuck.
        path = Application.persistentDataPath + "/SaveData_Luck.dat";

        FileStream fileStream = new FileStream(path, FileMode.Create);
        BinaryWriter binaryWriter = new BinaryWriter(fileStream);
        string en = RijndaelEncrypt(DateTime.Now.ToShortDateString() + "", "REPLACE_WITH_32_CHAR_SECRET_KEY!");
        binaryWriter.Write(en);
        fileStream.Close();
    }

    /// <summary>
    /// 储存卡牌
    /// </summary>
    /// <param name="cards"></param>
    public void Save_Data(List<Cards_Type> cards)
    {
        // Writes to SaveData.dat, the same path Awake logs. The whole card list is replaced on
        // every call.
        path = Application.persistentDataPath + "/SaveData.dat";

        FileStream fileStream = new FileStream(path, FileMode.Create);
        BinaryWriter binaryWriter = new BinaryWriter(fileStream);

        // LitJson serializes the list and its Cards_Type elements to JSON. load deserializes this
        // same text back into List<Cards_Type>.
        string en = RijndaelEncrypt(LitJson.JsonMapper.ToJson(cards), "REPLACE_WITH_32_CHAR_SECRET_KEY!");
        binaryWriter.Write(en);
        fileStream.Close();
    }

    /// <summary>
    /// 储存初始化卡牌
    /// </summary>
    /// <param name="cards"></param>
    public void Save_Data_Init_card(Init_Card_Save cards)
    {
        // The Init_Card_Save object is written as JSON. load_Data_init falls back to three Noon
        // cards when this file does not exist.
        path = Application.persistentDataPath + "/SaveData_X.dat";

        FileStream fileStream = new FileStream(path, FileMode.Create);
        BinaryWriter binaryWriter = new BinaryWriter(fileStream);

        string en = RijndaelEncrypt(LitJson.JsonMapper.ToJson(cards), "REPLACE_WITH_32_CHAR_SECRET_KEY!");
        binaryWriter.Write(en);
        fileStream.Close();
    }

    /// <summary>
    /// 储存摇杆状态
    /// </summary>
    /// <param name="type"></param>
    public void Save_Joy_Static(int type)
    {
        // The integer is stored as plain text. load_Joy_Static returns the raw string, with "1" as
        // its default.
        path = Application.persistentDataPath + "/SaveData_Joy.dat";

        FileStream fileStream = new FileStream(path, FileMode.Create);
        BinaryWriter binaryWriter = new BinaryWriter(fileStream);

        string en = RijndaelEncrypt(type + "", "REPLACE_WITH_32_CHAR_SECRET_KEY!");
        binaryWriter.Write(en);
        fileStream.Close();
    }

    /// <summary>
    /// 储存目前关卡
    /// </summary>
    /// <param name="save"></param>
    public void Save_Now_Level(Save_Game save)
    {
        // SaveData_XXX.dat holds a Save_Game as JSON. Delet_Now_Level removes it, after which
        // load_Data_Now_Level returns null.
        path = Application.persistentDataPath + "/SaveData_XXX.dat";

        FileStream fileStream = new FileStream(path, FileMode.Create);
        BinaryWriter binaryWriter = new BinaryWriter(fileStream);

        string en = RijndaelEncrypt(LitJson.JsonMapper.ToJson(save), "REPLACE_WITH_32_CHAR_SECRET_KEY!");
        binaryWriter.Write(en);
        fileStream.Close();
    }

    /// <summary>
    /// Serializes the BeatBosses flags to SaveData_BeatBoss.dat. load_BeatBosses also calls this to
    /// write its default record the first time.
    /// </summary>
    public void Save_BeatBoos(BeatBosses save)
    {
        path = Application.persistentDataPath + "/SaveData_BeatBoss.dat";

        FileStream fileStream = new FileStream(path, FileMode.Create);
        BinaryWriter binaryWriter = new BinaryWriter(fileStream);

        string en = RijndaelEncrypt(LitJson.JsonMapper.ToJson(save), "REPLACE_WITH_32_CHAR_SECRET_KEY!");
        binaryWriter.Write(en);
        fileStream.Close();
    }

    /// <summary>
    /// 储存获得的玩家
    /// </summary>
    /// <param name="save"></param>
    public void Save_Player_List(List<int> save)
    {
        // Stores the list as a JSON array, for example [0,1]. load_Player_list writes [0] itself
        // when the file is missing.
        path = Application.persistentDataPath + "/SaveData_PL.dat";

        FileStream fileStream = new FileStream(path, FileMode.Create);
        BinaryWriter binaryWriter = new BinaryWriter(fileStream);

        string en = RijndaelEncrypt(LitJson.JsonMapper.ToJson(save), "REPLACE_WITH_32_CHAR_SECRET_KEY!");
        binaryWriter.Write(en);
        fileStream.Close();
    }

    /// <summary>
    /// 储存模式时间
    /// </summary>
    /// <param name="type"></param>
    public void Save_Model_time(float type)
    {
        // The float is written as text in the current culture's format, and load_Model_Max_time
        // parses it back with float.Parse.
        path = Application.persistentDataPath + "/SaveData_Model.dat";

        FileStream fileStream = new FileStream(path, FileMode.Create);
        BinaryWriter binaryWriter = new BinaryWriter(fileStream);

        string en = RijndaelEncrypt(type + "", "REPLACE_WITH_32_CHAR_SECRET_KEY!");
        binaryWriter.Write(en);
        fileStream.Close();
    }

    /// <summary>
    /// Takes no input and always stores the constant below. load_Data_V returns true only for that
    /// exact text.
    /// </summary>
    public void Save_V()
    {
        // After string conversion this becomes "6", the one value load_Data_V accepts.
        int data = 6;
        path = Application.persistentDataPath + "/SaveData_VS.dat";

        FileStream fileStream = new FileStream(path, FileMode.Create);
        BinaryWriter binaryWriter = new BinaryWriter(fileStream);

        string en = RijndaelEncrypt(data + "", "REPLACE_WITH_32_CHAR_SECRET_KEY!");
        binaryWriter.Write(en);
        fileStream.Close();
    }



    /// <summary>
    /// 加载初始卡牌
    /// </summary>
    /// <returns></returns>
    public List<Cards_Type> load()
    {
        // If SaveData.dat exists, the card list is read from it. Otherwise a one-card default is
        // created, written to disk and returned.
        path = Application.persistentDataPath + "/SaveData.dat";
        if (File.Exists(path))
        {
            FileStream fileStream = new FileStream(path, FileMode.Open);
            // ReadString reads the length prefix and the Base64 text written by BinaryWriter.Write
            // in Save_Data.
            string a = new BinaryReader(fileStream).ReadString();
            // Decryption comes before JSON parsing. A file whose text is not valid Base64 or does
            // not decrypt under the key throws here, before any list is returned.
            List<Cards_Type> card = LitJson.JsonMapper.ToObject<List<Cards_Type>>(RijndaelDecrypt(a, "REPLACE_WITH_32_CHAR_SECRET_KEY!"));
            fileStream.Close();
            return card;
        }
        else
        {
            // The default deck holds a single Att_Card with locking set to false.
            List<Cards_Type> type = new List<Cards_Type>();
            Cards_Type c = new Cards_Type();
            c.card_type = Card_Ctrl.Att_Card;
            c.locking = false;
            type.Add(c);
            // Writing the default means the next call takes the file branch and returns the saved
            // list instead of building a new one.
            Save_Data(type);
            return type;
        }
    }

    /// <summary>
    /// 加载初始卡牌
    /// </summary>
    /// <returns></returns>
    public Init_Card_Save load_Data_init()
    {
        // Reads the three starting cards saved by Save_Data_Init_card.
        path = Application.persistentDataPath + "/SaveData_X.dat";
        if (File.Exists(path))
        {
            FileStream fileStream = new FileStream(path, FileMode.Open);
            string a = new BinaryReader(fileStream).ReadString();
            Init_Card_Save type = LitJson.JsonMapper.ToObject<Init_Card_Save>(RijndaelDecrypt(a, "REPLACE_WITH_32_CHAR_SECRET_KEY!"));
            fileStream.Close();

            return type;
        }
        else
        {
            // Unlike load, this default is returned without being saved, so the file stays absent
            // until Save_Data_Init_card runs.
            return new Init_Card_Save() { card1 = Card_Ctrl.Noon, card2 = Card_Ctrl.Noon, card3 = Card_Ctrl.Noon };
        }

    }

    /// <summary>
    /// 加载目前关卡
    /// </summary>
    /// <returns></returns>
    public Save_Game load_Data_Now_Level()
    {
        // Returns the Save_Game stored by Save_Now_Level, if any.
        path = Application.persistentDataPath + "/SaveData_XXX.dat";
        if (File.Exists(path))
        {
            FileStream fileStream = new FileStream(path, FileMode.Open);
            string a = new BinaryReader(fileStream).ReadString();
            Save_Game type = LitJson.JsonMapper.ToObject<Save_Game>(RijndaelDecrypt(a, "REPLACE_WITH_32_CHAR_SECRET_KEY!"));
            fileStream.Close();

            return type;
        }
        else
        {
            // A missing file yields null rather than a default object, so callers must check for
            // null before using the result.
            return null;
        }

    }

    /// <summary>
    /// 删除当前关卡
    /// </summary>
    public void Delet_Now_Level()
    {
        // Checking for the file first means calling this when no level file exists does nothing.
        path = Application.persistentDataPath + "/SaveData_XXX.dat";
        if (File.Exists(path))
        {
            File.Delete(path);
        }
    }

    public BeatBosses load_BeatBosses()
    {
        // Reads the boss flags. When the file is missing, a default record is created and saved.
        path = Application.persistentDataPath + "/SaveData_BeatBoss.dat";
        if (File.Exists(path))
        {
            FileStream fileStream = new FileStream(path, FileMode.Open);
            string a = new BinaryReader(fileStream).ReadString();
            BeatBosses type = LitJson.JsonMapper.ToObject<BeatBosses>(RijndaelDecrypt(a, "REPLACE_WITH_32_CHAR_SECRET_KEY!"));
            fileStream.Close();

            return type;
        }
        else
        {
            // Both flags start false, and the record is saved so later loads read it from disk.
            BeatBosses type = new BeatBosses();
            type.duoluoQS = false;
            type.tiyinXC = false;
            Save_BeatBoos(type);
            return type;
        }

    }

    /// <summary>
    /// 获取名称
    /// </summary>
    /// <returns></returns>
    public string load_Data_Name()
    {
        // Returns the decrypted name text exactly as it was saved by Save_Data_Name.
        path = Application.persistentDataPath + "/SaveData_N.dat";
        if (File.Exists(path))
        {
            FileStream fileStream = new FileStream(path, FileMode.Open);
            string n = new BinaryReader(fileStream).ReadString();
            string a = RijndaelDecrypt(n, "REPLACE_WITH_32_CHAR_SECRET_KEY!");
            fileStream.Close();
            return a;
        }
        // No saved name gives null, not an empty string.
        return null;

    }

    /// <summary>
    /// 获取玩家列表
    /// </summary>
    /// <returns></returns>
    public List<int> load_Player_list()
    {
        // Returns the list saved by Save_Player_List.
        path = Application.persistentDataPath + "/SaveData_PL.dat";
        if (File.Exists(path))
        {
            FileStream fileStream = new FileStream(path, FileMode.Open);
            string a = new BinaryReader(fileStream).ReadString();
            List<int> type = LitJson.JsonMapper.ToObject<List<int>>(RijndaelDecrypt(a, "REPLACE_WITH_32_CHAR_SECRET_KEY!"));
            fileStream.Close();

            return type;
        }

        else
        {
            // With no file, the list starts as the single entry 0, and that list is also saved.
            List<int> save = new List<int> { 0 };
            Save_Player_List(save);
            return save;
        }

    }
    /// <summary>
    /// 金币
    /// </summary>
    /// <returns></returns>
    public string load_Data_Gold()
    {
        // The gold amount comes back as text, for example "250". Callers convert it to a number.
        path = Application.persistentDataPath + "/SaveData_G.dat";
        if (File.Exists(path))
        {
            FileStream fileStream = new FileStream(path, FileMode.Open);
            string n = new BinaryReader(fileStream).ReadString();
            string a = RijndaelDecrypt(n, "REPLACE_WITH_32_CHAR_SECRET_KEY!");
            fileStream.Close();
            return a;
        }
        // A missing gold file reads as "0", so a fresh install starts from zero.
        return "0";

    }

    /// <summary>
    ///  获取是否是VIP
    /// </summary>
    /// <returns></returns>
    public bool load_Data_V()
    {
        // Returns whether Save_V has been called: the file exists and decrypts to "6".
        path = Application.persistentDataPath + "/SaveData_VS.dat";
        if (File.Exists(path))
        {
            FileStream fileStream = new FileStream(path, FileMode.Open);
            string n = new BinaryReader(fileStream).ReadString();
            string a = RijndaelDecrypt(n, "REPLACE_WITH_32_CHAR_SECRET_KEY!");
            fileStream.Close();
            // Only the exact text "6" passes. Any other content, such as "1" or "06", returns
            // false.
            if (a == "6")
            {
                return true;
            }
            else
            {
                return false;
            }

        }
        else
        {
            return false;
        }


    }

    /// <summary>
    /// 恶魔之路金币
    /// </summary>
    /// <returns></returns>
    public string load_Data_Devil()
    {
        // Reads the value written by Save_Data_Devile.
        path = Application.persistentDataPath + "/SaveData_De.dat";
        if (File.Exists(path))
        {
            FileStream fileStream = new FileStream(path, FileMode.Open);
            string n = new BinaryReader(fileStream).ReadString();
            string a = RijndaelDecrypt(n, "REPLACE_WITH_32_CHAR_SECRET_KEY!");
            fileStream.Close();
            return a;
        }
        // The default is "0" when the file is absent.
        return "0";
    }

    /// <summary>
    /// 最大金币数
    /// </summary>
    /// <returns></returns>
    public string load_Data_Max()
    {
        // Reads the value written by Save_Data_Max. A missing file gives "0".
        path = Application.persistentDataPath + "/SaveData_M.dat";
        if (File.Exists(path))
        {
            FileStream fileStream = new FileStream(path, FileMode.Open);
            string n = new BinaryReader(fileStream).ReadString();
            string a = RijndaelDecrypt(n, "REPLACE_WITH_32_CHAR_SECRET_KEY!");
            fileStream.Close();
            return a;
        }
        return "0";
    }

    /// <summary>
    /// 是否解锁
    /// </summary>
    /// <returns></returns>
    public bool load_Data_Key()
    {
        // Decrypts SaveData_K.dat, written by save_Key, and turns it into a boolean.
        path = Application.persistentDataPath + "/SaveData_K.dat";
        if (File.Exists(path))
        {
            FileStream fileStream = new FileStream(path, FileMode.Open);
            string n = new BinaryReader(fileStream).ReadString();
            string a = RijndaelDecrypt(n, "REPLACE_WITH_32_CHAR_SECRET_KEY!");
            fileStream.Close();
            // An exact match is required. For example, a stored "2" returns false, as does a
            // missing file.
            if (a == "1")
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        return false;

    }

    /// <summary>
    /// 获取玩家类型
    /// </summary>
    /// <returns></returns>
    public Player_Type load_Player_Type()
    {
        // Maps the stored player number to a Player_Type.
        path = Application.persistentDataPath + "/SaveData_Player.dat";
        if (File.Exists(path))
        {
            FileStream fileStream = new FileStream(path, FileMode.Open);
            string n = new BinaryReader(fileStream).ReadString();
            string a = RijndaelDecrypt(n, "REPLACE_WITH_32_CHAR_SECRET_KEY!");
            fileStream.Close();
            // Only "1" selects Bow_Player. "0", unknown text and the missing-file branch all give
            // NorMal_Player.
            switch (a)
            {
                case "0":
                    return Player_Type.NorMal_Player;
                case "1":
                    return Player_Type.Bow_Player;
                default:
                    return Player_Type.NorMal_Player;

            }
        }
        else
        {
            return Player_Type.NorMal_Player;
        }

    }

    /// <summary>
    /// 恶魔之路 是否解锁
    /// </summary>
    /// <returns></returns>
    public bool load_Data_DiXiaShi_Key()
    {
        // Same "1"-only rule as load_Data_Key, but reading SaveData_KD.dat, written by
        // save_DiXiashi_Key.
        path = Application.persistentDataPath + "/SaveData_KD.dat";
        if (File.Exists(path))
        {
            FileStream fileStream = new FileStream(path, FileMode.Open);
            string n = new BinaryReader(fileStream).ReadString();
            string a = RijndaelDecrypt(n, "REPLACE_WITH_32_CHAR_SECRET_KEY!");
            fileStream.Close();
            if (a == "1")
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        return false;

    }

    /// <summary>
    /// 是不是左手
    /// </summary>
    /// <returns></returns>
    public string load_Joy_Static()
    {
        // Returns the raw stored text from Save_Joy_Static without parsing it.
        path = Application.persistentDataPath + "/SaveData_Joy.dat";
        if (File.Exists(path))
        {
            FileStream fileStream = new FileStream(path, FileMode.Open);
            string n = new BinaryReader(fileStream).ReadString();
            string a = RijndaelDecrypt(n, "REPLACE_WITH_32_CHAR_SECRET_KEY!");
            fileStream.Close();
            return a;
        }
        // Until Save_Joy_Static runs, "1" is reported.
        return "1";

    }

    /// <summary>
    /// 音乐
    /// </summary>
    /// <returns></returns>
    public string load_Data_Music()
    {
        // Returns the stored music setting as text.
        path = Application.persistentDataPath + "/SaveData_U.dat";
        if (File.Exists(path))
        {
            FileStream fileStream = new FileStream(path, FileMode.Open);
            string n = new BinaryReader(fileStream).ReadString();
            string a = RijndaelDecrypt(n, "REPLACE_WITH_32_CHAR_SECRET_KEY!");
            fileStream.Close();
            return a;
        }
        // A missing file gives "1", the same default load_Joy_Static uses.
        return "1";
    }

    /// <summary>
    /// 存储观看时间
    /// </summary>
    public string load_Data_ADTime()
    {
        // Returns the date text from Save_Data_AdDay.
        path = Application.persistentDataPath + "/SaveData_D.dat";
        if (File.Exists(path))
        {
            FileStream fileStream = new FileStream(path, FileMode.Open);
            string n = new BinaryReader(fileStream).ReadString();
            string a = RijndaelDecrypt(n, "REPLACE_WITH_32_CHAR_SECRET_KEY!");
            fileStream.Close();
            return a;
        }
        // "0" means no date has been recorded. It cannot equal a real short date string.
        return "0";
    }

    /// <summary>
    ///  存储观看时间
    /// </summary>
    public string load_Data_Devil_ADTime()
    {
        // Returns the date text from Save_Data_Devil_AdDay, or "0".
        path = Application.persistentDataPath + "/SaveData_DDa.dat";
        if (File.Exists(path))
        {
            FileStream fileStream = new FileStream(path, FileMode.Open);
            string n = new BinaryReader(fileStream).ReadString();
            string a = RijndaelDecrypt(n, "REPLACE_WITH_32_CHAR_SECRET_KEY!");
            fileStream.Close();
            return a;
        }
        return "0";
    }

    /// <summary>
    /// 猫粮刷新
    /// </summary>
    /// <returns></returns>
    public string load_Data_ADTime_mao()
    {
        // Returns the date text from Save_Data_AdDay_Maofood, or "0".
        path = Application.persistentDataPath + "/SaveData_Day_mao.dat";
        if (File.Exists(path))
        {
            FileStream fileStream = new FileStream(path, FileMode.Open);
            string n = new BinaryReader(fileStream).ReadString();
            string a = RijndaelDecrypt(n, "REPLACE_WITH_32_CHAR_SECRET_KEY!");
            fileStream.Close();
            return a;
        }
        return "0";
    }

    /// <summary>
    /// 最右奖杯数量
    /// </summary>
    /// <returns></returns>
    public string load_jsEenyCount()
    {
        // Reads SaveData_S.dat, written by save_JsEmenyCount.
        path = Application.persistentDataPath + "/SaveData_S.dat";
        if (File.Exists(path))
        {
            FileStream fileStream = new FileStream(path, FileMode.Open);
            string n = new BinaryReader(fileStream).ReadString();
            string a = RijndaelDecrypt(n, "REPLACE_WITH_32_CHAR_SECRET_KEY!");
            fileStream.Close();
            return a;
        }
        return "0";
    }

    /// <summary>
    /// 获取最大的血量
    /// </summary>
    /// <returns></returns>
    public string load_maxHp()
    {
        // Reads the value from save_maxHp.
        path = Application.persistentDataPath + "/SaveData_H.dat";
        if (File.Exists(path))
        {
            FileStream fileStream = new FileStream(path, FileMode.Open);
            string n = new BinaryReader(fileStream).ReadString();
            string a = RijndaelDecrypt(n, "REPLACE_WITH_32_CHAR_SECRET_KEY!");
            fileStream.Close();
            return a;

        }
        // With nothing saved, the reported maximum is "3".
        return "3";
    }

    /// <summary>
    ///  储存时间
    /// </summary>
    public string load_Data_ADLuck()
    {
        // Returns the date text from Save_Data_AdLuck, or "0" when absent.
        path = Application.persistentDataPath + "/SaveData_Luck.dat";
        if (File.Exists(path))
        {
            FileStream fileStream = new FileStream(path, FileMode.Open);
            string n = new BinaryReader(fileStream).ReadString();
            string a = RijndaelDecrypt(n, "REPLACE_WITH_32_CHAR_SECRET_KEY!");
            fileStream.Close();
            return a;
        }
        return "0";
    }

    /// <summary>
    ///  存储最大层
    /// </summary>
    public string load_MaxCeng()
    {
        // Reads the value from save_MaxCeng, or "0".
        path = Application.persistentDataPath + "/SaveData_Ce.dat";
        if (File.Exists(path))
        {
            FileStream fileStream = new FileStream(path, FileMode.Open);
            string n = new BinaryReader(fileStream).ReadString();
            string a = RijndaelDecrypt(n, "REPLACE_WITH_32_CHAR_SECRET_KEY!");
            fileStream.Close();
            return a;
        }
        return "0";
    }

    /// <summary>
    ///  存储健康食品
    /// </summary>
    public string load_Food()
    {
        // Reads the value from save_Food, or "0".
        path = Application.persistentDataPath + "/SaveData_Food.dat";
        if (File.Exists(path))
        {
            FileStream fileStream = new FileStream(path, FileMode.Open);
            string n = new BinaryReader(fileStream).ReadString();
            string a = RijndaelDecrypt(n, "REPLACE_WITH_32_CHAR_SECRET_KEY!");
            fileStream.Close();
            return a;
        }
        return "0";
    }

    /// <summary>
    ///  猫跟随
    /// </summary>
    public string load_MaoGensui()
    {
        // Reads the value from save_MaoGensui, or "0".
        path = Application.persistentDataPath + "/SaveData_MaoGensui.dat";
        if (File.Exists(path))
        {
            FileStream fileStream = new FileStream(path, FileMode.Open);
            string n = new BinaryReader(fileStream).ReadString();
            string a = RijndaelDecrypt(n, "REPLACE_WITH_32_CHAR_SECRET_KEY!");
            fileStream.Close();
            return a;
        }
        return "0";
    }

    /// <summary>
    ///  猫信次数
    /// </summary>
    public string load_MaoXin()
    {
        // Reads SaveData_Mao.dat, written by save_MaoXin, or returns "0".
        path = Application.persistentDataPath + "/SaveData_Mao.dat";
        if (File.Exists(path))
        {
            FileStream fileStream = new FileStream(path, FileMode.Open);
            string n = new BinaryReader(fileStream).ReadString();
            string a = RijndaelDecrypt(n, "REPLACE_WITH_32_CHAR_SECRET_KEY!");
            fileStream.Close();
            return a;
        }
        return "0";
    }

    /// <summary>
    ///  级联精英放大 
    /// </summary>
    public string load_Suofang()
    {
        // Reads the value from save_Suofang, or "0".
        path = Application.persistentDataPath + "/SaveData_SF.dat";
        if (File.Exists(path))
        {
            FileStream fileStream = new FileStream(path, FileMode.Open);
            string n = new BinaryReader(fileStream).ReadString();
            string a = RijndaelDecrypt(n, "REPLACE_WITH_32_CHAR_SECRET_KEY!");
            fileStream.Close();
            return a;
        }
        return "0";
    }

    /// <summary>
    /// 获取模式时间
    /// </summary>
    /// <returns></returns>
    public float load_Model_Max_time()
    {
        // Unlike most loaders, this one returns a parsed number rather than text.
        path = Application.persistentDataPath + "/SaveData_Model.dat";
        if (File.Exists(path))
        {
            FileStream fileStream = new FileStream(path, FileMode.Open);
            string n = new BinaryReader(fileStream).ReadString();
            string a = RijndaelDecrypt(n, "REPLACE_WITH_32_CHAR_SECRET_KEY!");
            fileStream.Close();
            // float.Parse throws if the decrypted text is not a number in the current culture's
            // format. For example, "12.5" parses where the decimal separator is a point.
            return float.Parse(a);
        }
        // Zero is returned when Save_Model_time has never run.
        return 0;
    }



    /// <summary>  
    /// Rijndael加密算法  
    /// </summary>  
    /// <param name="pString">待加密的字符串</param>  
    /// <param name="pKey">密钥,长度32</param>  
    /// <returns>加密后的字符串</returns>  
    public static string RijndaelEncrypt(string pString, string pKey)
    {
        // The key string's UTF-8 bytes become the AES key. Rijndael accepts only 16, 24 or 32
        // bytes, so 32 ASCII characters give a 256-bit key, and other lengths make the Key setter
        // throw.
        byte[] keyArray = UTF8Encoding.UTF8.GetBytes(pKey);
        byte[] toEncryptArray = UTF8Encoding.UTF8.GetBytes(pString);

        // RijndaelManaged uses a 128-bit block by default, which matches AES.
        RijndaelManaged rDel = new RijndaelManaged();
        rDel.Key = keyArray;
        // ECB mode encrypts each 16-byte block on its own and uses no IV. This is why encrypting
        // the same text twice gives the same Base64 output, and why decryption needs only the key.
        rDel.Mode = CipherMode.ECB;
        // PKCS7 pads up to the next 16-byte boundary. "250" (3 bytes) becomes one 16-byte block,
        // and a 16-byte input gains a full extra block, giving 32 bytes.
        rDel.Padding = PaddingMode.PKCS7;
        ICryptoTransform cTransform = rDel.CreateEncryptor();
        // TransformFinalBlock encrypts the whole input and its padding in one call.
        byte[] resultArray = cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);
        // Base64 turns the ciphertext into text that BinaryWriter can store. For example, 16 bytes
        // become 24 characters.
        return Convert.ToBase64String(resultArray, 0, resultArray.Length);
    }
    /// <summary>  
    /// Rijndael解密算法  
    /// </summary>  
    /// <param name="pString">待解密的字符串</param>  
    /// <param name="pKey">密钥,长度32</param>  
    /// <returns>解密后的字符串</returns>  
    public static string RijndaelDecrypt(string pString, string pKey)
    {
        // The key must be the same bytes used by RijndaelEncrypt. A different key usually makes
        // padding removal fail with a CryptographicException.
        byte[] keyArray = UTF8Encoding.UTF8.GetBytes(pKey);
        // Input that is not valid Base64 throws a FormatException here.
        byte[] toEncryptArray = Convert.FromBase64String(pString);

        RijndaelManaged rDel = new RijndaelManaged();
        rDel.Key = keyArray;
        rDel.Mode = CipherMode.ECB;
        // The mode and padding must match the encryptor's, so that the padding bytes are found and
        // stripped.
        rDel.Padding = PaddingMode.PKCS7;
        ICryptoTransform cTransform = rDel.CreateDecryptor();
        byte[] resultArray = cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);
        // The remaining bytes are decoded as UTF-8, giving back the original string.
        return UTF8Encoding.UTF8.GetString(resultArray);
    }
}
