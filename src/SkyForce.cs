namespace SkyForce
{
    public enum TypeMoney
    {
        Coin,
        Diamond,
        Pvp_Coin
    }

    /// <summary>
    /// Campaign modes, 0 to 2 like Analytics.listMode.
    /// </summary>
    public enum TypeMode
    {
        Easy,
        Normal,
        Heroic
    }

    /// <summary>
    /// Items of the shop.
    /// </summary>
    public enum TypeItem
    {
        Shield,
        Pow,
        BoosterHP,
        Gear,
        Nut,
        Gas,
        Defence,
        Energy,
        Bomb
    }
}
