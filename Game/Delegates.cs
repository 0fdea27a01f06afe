/// <summary>
/// Callback signatures: two that return a message box's answer as a bool or an int, and others that
/// hand back game data such as players, rankings, products or gifts, or a success flag, each with
/// an integer error code.
/// </summary>
public delegate void MessageBoxCallback(bool ok);
public delegate void MessageBoxCallback2(int result);
public delegate void QueryPlayerDelegate(WWData.PlayerUnitedData playerData, int errCode);
public delegate void UpdatePlayerDelegate(bool success, int wpRank, int errCode);
public delegate void RankListDelegate(PlayerRankInfo[] players, int errCode);
public delegate void ProductListDelegate(ProductInfo[] products, int errCode);
public delegate void VerifyReceiptDelegate(bool success, int errCode);
public delegate void PlayerGiftListDelegate(PlayerGift[] gift, int errCode);
public delegate void PlayerGiftReceiveDelegate(bool success, int errCode);
public delegate void MatchPlayerDelegate(WWData.PlayerUnitedData[] players, int errCode);
/// <summary>
/// Reports only whether publishing finished, with no errCode parameter like the data callbacks
/// above it.
/// </summary>
public delegate void SocialPublishDelegate(bool done);
