/// <summary>
/// PlayerNetwork.CreatePlayer passes a null magicCode unless errCode is 0.
/// </summary>
public delegate void CreatePlayerDelegate(string magicCode, int errCode);
