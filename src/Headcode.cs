/// <summary>
/// Holds the numeric head codes that tag each message between client and server, grouped loosely as
/// request, response and notify values per feature. The upper block uses const fields, which
/// callers copy in at compile time and may use as switch case labels. The blocks from the mahjong
/// section down are static int fields, read at run time and assignable. Many decimal codes lie just
/// above 1048576, which is 0x100000, the same range as the codes written in hex.
/// </summary>
public class Headcode
{
    /// <summary>
    /// Login and room joining use small numbers, with each response one above its request.
    /// </summary>
    public const int LOGIN_REQUEST = 1;
    public const int LOGIN_RESPONSE = 2;
    public const int CREATEROOM_REQUEST = 9;
    /// <summary>
    /// In hex, 9 and 16 are 0x09 and 0x10, so this pair is adjacent in hex digits and not by one.
    /// </summary>
    public const int CREATEROOM_RESPONSE = 16;
    public const int JOIN_ROOM_REQUEST = 3;
    public const int JOIN_ROOM_RESPONSE = 4;
    /// <summary>
    /// 1089540 is 0x10A004, next to the 0x10A008 used by GANGPAI_NOTIFY.
    /// </summary>
    public const int JOIN_ROOM_NOTIFY = 1089540;
    public const int STARTGAME_NOTIFY = 18;
    public const int HEAD_REQUEST = 48;
    public const int HEAD_RESPONSE = 49;
    /// <summary>
    /// 4097 to 4100 are 0x1001 to 0x1004.
    /// </summary>
    public const int BACK_ROOM_REQUEST = 4097;
    public const int BACK_LOGIN_NOTIFY = 4098;
    public const int RETURN_ONLINE_RESPONSE = 4099;
    public const int REQUEST_CURRENT_DATA = 4100;
    /// <summary>
    /// 3355443 and 4473924 are 0x333333 and 0x444444; QUIT_LOGIN_REQUEST is 0x555555, and the two
    /// change notifies below are 0x777777 and 0x666666.
    /// </summary>
    public const int READY_REQUEST = 3355443;
    public const int READY_NOTIFY = 4473924;
    public const int ALLRESULT_NOTIFY = 1048848;
    public const int SIGN_REQUEST = 1048615;  
    public const int SIGN_RESPONSE = 1048616;
    /// <summary>
    /// Has the same value as DIBAO_GOLD_REQUEST, so any lookup or comparison by number cannot tell
    /// the two apart.
    /// </summary>
    public const int RED_PACKET_REQUEST = 1048613;

    /// <summary>
    /// 8193 to 8195 are 0x2001 to 0x2003.
    /// </summary>
    public const int RECORD_REQUEST = 8193;
    public const int RECORD_RESPONSE = 8194;
    public const int ONE_RECORD_RESPONSE = 8195;

    public const int ROOMCARD_CHANGE_NOTIFY = 7829367;
    public const int GOLD_CHANGE_NOTIFY = 6710886;

    public const int SHOPBUY_REQUEST = 1048832;
    public const int SHOPBUY_RESPONSE = 1048833;

    public const int QUIT_LOGIN_REQUEST = 5592405;

    public const int REALNAME_REQUEST = 1048609;
    /// <summary>
    /// 16776969 is 0xFFFF09, well away from the other codes.
    /// </summary>
    public const int ERROR_RESPONSE = 16776969;
    public const int HALF_REQUEST = 1048626;

    /// <summary>
    /// The chat pair uses plain consecutive decimals.
    /// </summary>
    public const int CHAT_REQUEST = 203;
    public const int CHAT_RESPONSE = 204;

    public const int SHOP_REQUEST = 1048646;
    public const int SHOP_RESPONSE = 1048647;

    public const int SIGN_CONFIG_REQUEST = 1048648;
    public const int SIGN_CONFIG_RESPONSE = 1048649;

    public const int ACTIVITY_CONFIG_REQUEST = 1048656;
    public const int ACTIVITY_CONFIG_RESPONSE = 1048657;

    /// <summary>
    /// 6908265 is 0x696969.
    /// </summary>
    public const int CLOSE_NOTIFY = 6908265;

    public const int ADVERTISEMENT_REQUEST = 1048673;
    public const int ADVERTISEMENT_RESPONSE = 1048674;   

    public const int SYSTEMMSG_REQUEST = 1048675;
    public const int SYSTEMMSG_RESPONSE =1048676;

    public const int EMAILLIST_REQUEST = 1048631;
    public const int EMAILLIST_RESPONSE = 1048632;

    public const int EMAIL_READ_REQUEST = 1048677;
    public const int EMAIL_READ_RESPONSE = 1048678;

    public const int EMAIL_DELE_REQUEST = 1048633;
    /// <summary>
    /// This is not the request plus one: 1048633 and 1048640 are 0x100039 and 0x100040, adjacent in
    /// hex digits, and the WELFARE, SEND_ORDERID and ACCOUNT_INFO pairs step the same way.
    /// </summary>
    public const int EMAIL_DELE_RESPONSE = 1048640;

    public const int AGENT_REQUEST = 1048693;
    public const int AGENT_RESPONSE = 1048694;

    public const int KFWECHATID_REQUEST = 1048695;
    public const int KFWECHATID_RESPONSE = 1048696;

    public const int SHARE_REQUEST = 1048679 ;
    public const int SHARE_RESPONSE = 1048680;

    public const int INVITEGIFT_REWARDS_REQUEST = 1048709;
    public const int INVITEGIFT_REWARDS_RESPONSE = 1048710;

    public const int INVITEGIFT_REQUEST = 1048691;
    public const int INVITEGIFT_RESPONSE = 1048692;

    public const int NOTICE_REQUEST = 1048689;
    public const int NOTICE_RESPONSE = 1048690;

    public const int LUCKDRAW_CONFIG_REQUEST = 1048627;
    public const int LUCKDRAW_CONFIG_RESPONSE = 1048628;

    public const int LUCKDRAW_RESULT_REQUEST = 1048629;
    public const int LUCKDRAW_RESULT_RESPONSE = 1048630;
    public const int UPDATE_SCORE_NOTIFY = 1048711;
    public const int SHAIZI_NOTIFY = 1048642 ;
    public const int THE_SAME_IP_NOTIFY = 1048722;

    public const int CONTINUE_GAME_REQUEST = 1048721;
    public const int DISSOLVE_TIME_REQUEST = 1048723;
    public const int DISSOLVE_TIME_RESPONSE = 1048724;

    public const int NEXT_GAME_REQUEST = 1048725;
    public const int NEXT_GAME_RESPONSE = 1048726;

    public const int WELFARE_REQUEST = 1048697;
    public const int WELFARE_RESPONSE = 1048704;
    public const int WELFARE_PICKUP_REQUEST = 1048705;
    public const int WELFARE_PICKUP_RESPONSE = 1048706;
    public const int WELFARE_EXTRACTION_REQUEST = 1048707;
    public const int WELFARE_EXTRACTION_RESPONSE = 1048708;

    public const int KEFU_REQUEST = 1048617;

    public const int ROOM_INFO_REQUEST = 1048664;
    public const int ROOM_INFO_RESPONSE = 1048665;

    /// <summary>
    /// Shares 1048613 with RED_PACKET_REQUEST; the response 1048614 appears only here.
    /// </summary>
    public const int DIBAO_GOLD_REQUEST = 1048613;
    public const int DIBAO_GOLD_RESPONSE = 1048614;
    
    public const int TRUSTEESHIP_REQUEST = 1048643;
    public const int TRUSTEESHIP_RESPONSE= 1048644;
    
    public const int CANCEL_TRUSTEESHIP_REQUEST = 1048645;

    public const int CHANGE_OPPONENT_REQUEST = 1048727;
    public const int CHANGE_OPPONENT_RESPONSE = 1048728;

    public const int NOT_SAME_IP_REQUEST = 1048835;
    public const int NOT_SAME_IP_NOTIFY = 1048836;

    public const int SEND_ORDERID_REQUEST = 1048713;
    public const int SEND_ORDERID_RESPONSE = 1048720;

    public const int FIRSTPAY_CONFIG_REQUEST = 1048658;
    public const int FIRSTPAY_CONFIG_RESPONSE = 1048659;

    /// <summary>
    /// 1315860 is 0x141414.
    /// </summary>
    public const int ACTION_NO_OVER_NOTIFY = 1315860;

    public const int VERSION_REQUEST = 1048839;
    public const int VERSION_RESPONSE = 1048840;

    public const int ACCOUNT_INFO_REQUEST = 1048857;
    public const int ACCOUNT_INFO_RESPONSE = 1048864;
    
    public const int MICROPHONE_SWITCH_REQUEST=1048901;
    public const int MICROPHONE_SWITCH_RESPONSE=1048902;
    
    public const int GAME_PLAY_BACK_REQUEST=1048903;
    public const int GAME_PLAY_BACK_RESPONSE=1048904;
    
    
    //-----------------------(麻将)---------------------------
    public static int PICKCARD_NOTIFY = 0x100004;// 抓牌广播
    /// <summary>
    /// From here down the fields are static int and not const, so they can be changed at run time
    /// and cannot serve as switch case labels.
    /// </summary>
    public static int OTHER_PICKCARD_NOTIFY = 0x100014; //---别人抓牌广播
    public static int CHUPAI_REQUEST = 0x100001; //---出牌
    public static int CHUPAI_RESPONSE = 0x100102;//出牌回复
    public static int CHUPAI_NOTIFY = 0x100002;//----出牌广播
    /// <summary>
    /// 0x100000 is 1048576; most mahjong codes here run from there up to 0x100015, which is
    /// 1048597.
    /// </summary>
    public static int BTN_SHOW_NOTIFY = 0x100000;// 功能按钮菜单
    public static int PENGPAI_REQUEST = 0x100005;//---碰
    public static int PENGPAI_NOTIFY = 0x100006 ;//碰广播
    public static int GANGPAI_REQUEST = 0x100007 ;//杠
    public static int GANGPAI_RESPONSE = 0x100008 ;//杠返回
    public static int GANGPAI_NOTIFY = 0x10A008;//杠广播
    public static int GIVEUP_REQUEST=0x100015  ;//过
    /// <summary>
    /// 0x000113 is 275, and the QUIT_ROOM pair below is 19 and 20, close to STARTGAME_NOTIFY at 18.
    /// </summary>
    public static int DISSOLIVE_ROOM_REQUEST = 0x000113;//请求解散
    public static int DISSOLIVE_ROOM_NOTIFY = 0x000114;//广播解散
    public static int CHIPAI_REQUEST = 0x100011 ;//吃
    public static int CHIPAI_NOTIFY = 0x100012;
    
    public static int HUPAI_REQUEST = 0x100009;//胡
    public static int HUPAI_NOTIFY = 0x100010;
    
    public static int QUIT_ROOM_REQUEST = 0x000013;//退出房间
    public static int QUIT_ROOM_NOTIFY = 0x000014;//退出广播
    
    
    //-----------------------------顶号处理--------------------------
    public static int OTHER_BACK_LOGIN_NOTIFY = 0x001111;//其他端登录通知
    
    
    //-----------------商店二期--------------------
    public static int BUY_REQUEST = 0x100017; //买东西请求
    /// <summary>
    /// The ticket codes run from 0x100017 to 0x100019, with the notify in the middle rather than
    /// after the requests.
    /// </summary>
    public static int TICKET_REQUEST = 0x100019; //购买门票解锁场次
    public static int BUYTICKET_NOTIFY = 0x100018;//门票状态通知
    
    
    //-----------------------俱乐部----------------------------------------
    public static int  CREATE_CLUB_REQUEST =0x100121; //创建俱乐部请求
    public static int  CREATE_CLUB_RESPONSE =0x100122;//创建俱乐部返回
    public static int  APPLY_JOIN_CLUB_REQUEST =0x100123; //申请加入俱乐部请求
    public static int  APPLY_JOIN_CLUB_RESPONSE =0x100124;//申请加入俱乐部返回
    public static int  CLUB_INFO_REQUEST =0x100133; //俱乐部详情请求
    public static int  CLUB_INFO_RESPONSE =0x100134;//俱乐部详情返回
    public static int  CLUB_LIST_REQUEST =0x100149; //俱乐部列表请求
    public static int  CLUB_LIST_RESPONSE =0x100150;//俱乐部列表返回
    public static int  ROOM_LIST_CLUB_REQUEST =0x100151; //俱乐部房间列表请求
    public static int  ROOM_LIST_CLUB_RESPONSE =0x100152;//俱乐部房间列表返回
    public static int  CREATE_ROOM_CLUB_REQUEST =0x100157; //俱乐部创建房间请求
    public static int  CREATE_ROOM_CLUB_RESPONSE =0x100158;//俱乐部创建房间返回
    public static int  ROOM_JOIN_CLUB_REQUEST =0x100155; //加入俱乐部房间请求
    public static int  ROOM_JOIN_CLUB_RESPONSE =0x100156;//加入俱乐部房间返回
    public static int  MEMBERLIST_CLUB_REQUEST =0x100135; //俱乐部成员列表请求
    public static int  MEMBERLIST_CLUB_RESPONSE =0x100136;//俱乐部成员列表返回
    public static int  STATISTICS_CLUB_REQUEST =0x100139; //俱乐部统计信息请求
    public static int  STATISTICS_CLUB_RESPONSE =0x100140;//俱乐部统计信息返回
    public static int  GAME_RECORD_LIST_CLUB_REQUEST =0x100141; //对战记录请求
    public static int  GAME_RECORD_LIST_CLUB_RESPONSE =0x100142;//对战记录返回
    public static int  AGREE_JOIN_CLUB_REQUEST =0x100125; //同意加入俱乐部请求
    public static int  AGREE_JOIN_CLUB_RESPONSE =0x100126;//同意加入俱乐部返回
    public static int  DEL_ROOM_CLUB_REQUEST =0x100159; //删除俱乐部房间请求
    public static int  DEL_ROOM_CLUB_RESPONSE =0x100160;//删除俱乐部房间返回
    public static int  CLUB_INFO_UPDATE_REQUEST =0x100153; //修改俱乐部信息请求
    public static int  CLUB_INFO_UPDATE_RESPONSE =0x100154;//修改俱乐部信息返回
    public static int  KICKOUT_CLUB_REQUEST =0x100131; //踢除俱乐部成员请求
    public static int  KICKOUT_CLUB_RESPONSE =0x100132;//踢除俱乐部成员返回
    public static int  EXIT_CLUB_REQUEST =0x100127; //退出俱乐部请求
    public static int  EXIT_CLUB_RESPONSE =0x100128;//退出俱乐部返回
    /// <summary>
    /// Club requests are odd and their responses the next value, such as 0x100121 and 0x100122, but
    /// 0x100129 to 0x100130 jumps from 1048873 to 1048880.
    /// </summary>
    public static int  DISSOLVE_CLUB_REQUEST =0x100129; //解散俱乐部请求
    public static int  DISSOLVE_CLUB_RESPONSE =0x100130;//解散俱乐部返回
    
}
