/// <summary>
/// Server message codes the shops and the seven-day sign-in wait for. The IAP shop refreshes on
/// the replies to each purchase it sends: gold exchange, energy, character slots (VIP_GIFT), item
/// slots (IAP_GIFT) and arena battle times (CHALLENGE_LIST), and on the IAP and player pushes.
/// </summary>
public enum LMessageDefine
{
	S_MSG_UPDATE_PLAYER_INFO = 3,
	S_MSG_SUPPLY_ENERGY = 1016,
	S_MSG_GET_VIP_GIFT_SUCCESS = 1019,
	S_MSG_GET_IAP_GIFT_SUCCESSS = 1020,
	S_MSG_GET_ITEM_MARKET = 1059,
	S_MSG_RESP_ITEM_MARKET_UPDATE = 1060,
	S_MSG_BUY_ITEM_MARKET = 1061,
	S_MSG_RESP_CHALLENGE_LIST = 1062,
	S_MSG_RESP_GET_SIGNAWARD = 1071,
	S_MSG_GOLD_EXCHANGE = 1091,
	S_MSG_GET_IAP_LISTS_SUCCESS = 1092,
	S_MSG_BUY_IAP_SUCCESS_NEW = 2001,
}
