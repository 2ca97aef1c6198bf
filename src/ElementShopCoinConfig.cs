/// <summary>
/// One product of the coin shop.
/// </summary>
public class ElementShopCoinConfig
{
    public SkyForce.TypeItem type;
    public int price;
    public int quantity;
    public SkyForce.TypeMoney typeMoney;
}
