// Scene 0's online panels: leaderboards, notices, redeem codes, chat.
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    public static partial class Scenes
    {
        static void MainCityOnline(GameObject canvas, Ctrl_View_Show views)
        {
            // Nothing asks NetWorkHttp.Instance, so the scene holds it; its Start fetches the boards into Scane_Mess.
            Obj("NetWorkHttp", null, typeof(NetWorkHttp));
            var view = UnityEngine.Object.FindObjectOfType<View_manger>();
            Board(view.Ranking_Panel.GetComponent<RankingManger>());
            // The cellar panel (opened with the key) and its time board, the view Set_Type(RankSpecial) shows.
            var cellar = view.Model_Panel.AddComponent<SpecialStartPanel>();
            cellar.Max_time = Label("Max_time", cellar.gameObject);
            cellar.Phb_Button = Btn("Phb_Button", cellar.gameObject, "排行榜");
            cellar.close_button = Btn("close_button", cellar.gameObject, "关闭");
            cellar.rankingManger = views.RankSpecial.AddComponent<RankingManger>();
            cellar.rankingManger.off = Btn("off", cellar.rankingManger.gameObject, "关闭");
            Board(cellar.rankingManger);

            var notices = views.GG.GetComponent<GongGao>();
            notices.titletext = Label("titletext", notices.gameObject);
            notices.contenttext = Label("contenttext", notices.gameObject);
            var next = Btn("nextYm", notices.gameObject);
            notices.buttontext = Label("Text", next.gameObject);
            next.onClick.AddListener(notices.nextYm);   // wired in the Inspector: nothing in the code calls nextYm

            var kami = view.kamiPanel.GetComponent<Kami>();
            kami.inputField = Add<InputField>("inputField", kami.gameObject);
            kami.duihuanButton = Btn("duihuanButton", kami.gameObject, "兑换");
            kami.colseButton = Btn("colseButton", kami.gameObject, "关闭");
            kami.tipText = Label("tipText", kami.gameObject);

            // The small chat starts folded: OpenBtn unfolds it and shows the input and send button.
            var chat = Add<Chat>("Chat", canvas);
            chat.ChatText = Label("ChatText", chat.gameObject);
            chat.OpenBtn = Btn("OpenBtn", chat.gameObject);
            chat.InputObj = Obj("InputObj", chat.gameObject);
            chat.InputObj.SetActive(false);
            chat.InputMess = Add<InputField>("InputMess", chat.InputObj);
            chat.SendObj = Obj("SendObj", chat.gameObject);
            chat.SendObj.SetActive(false);
            chat.SnedBtn = Btn("SnedBtn", chat.SendObj, "发送");
            chat.BigBtn = Btn("BigBtn", chat.gameObject);
            var big = Add<BigChat>("BigChat", canvas);
            big.ChatText = Label("BigChatText", big.gameObject);
            big.InputMess = Add<InputField>("BigInputMess", big.gameObject);
            big.SnedBtn = Btn("BigSnedBtn", big.gameObject, "发送");
            big.ClostBtn = Btn("ClostBtn", big.gameObject, "关闭");
            chat.BigChatObj = big.gameObject;
            big.SamllChatObj = chat.gameObject;
            Obj("MyClient", null, typeof(MyClient));
        }

        /// <summary>
        /// A board's own-rank texts, refresh button and pool of 30 rows (SetFalse/SetTrue count 30): copies of
        /// one Rank_Set row whose cells are named 排名, 名字, 分数 (Add_List finds them by name).
        /// </summary>
        static void Board(RankingManger board)
        {
            var go = board.gameObject;
            board.MyName = Label("MyName", go);
            board.MyRand = Label("MyRand", go);
            board.Mysoce = Label("Mysoce", go);
            board.Updte_Rank_Button = Btn("Updte_Rank_Button", go);
            board.Updte_Text = Label("Text", board.Updte_Rank_Button.gameObject, "刷新");
            board.RankList = Obj("RankList", go);
            board.rank_obj = EngineLoop.MakePrefab("Rank_obj", typeof(Rank_Set));
            var row = board.rank_obj.GetComponent<Rank_Set>();
            row.index_text = Label("排名", board.rank_obj);
            row.name_text = Label("名字", board.rank_obj);
            row.score_text = Label("分数", board.rank_obj);
            board.games = new GameObject[30];
            for (int i = 0; i < board.games.Length; i++) board.games[i] = UnityEngine.Object.Instantiate(board.rank_obj, board.RankList.transform);
        }
    }
}
