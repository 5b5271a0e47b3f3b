/// <summary>
/// Concrete shop with full buy price and 0.75 sell rate, stocked from shared game state.
/// </summary>
public class PromoShop1 : Shop
{
    public PromoShop1(){
        Name = "PromoShop1";
        DisplayName = "Promo's Shop";
        PriceAdjust = 1F;
        SellAdjust = 0.75F;
        CheckRestock();
        Inventory = CurrentGameState.Shops[Name];
        
    }
    
    
}
