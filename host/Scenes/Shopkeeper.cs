using UnityEngine;
using static Make;

// Promo, who keeps the shop of Fort Pawprint ("PromoShop1"): walking onto him raises his talk button, which opens it.
public static class Shopkeeper
{
    public static void Build(float x, float y)
    {
        GameObject promo = Obj("Promo").At(x, y);
        GameObject keeper = Obj("Shopkeeper", promo, typeof(CircleCollider2D), typeof(ShopOpen), typeof(NameDisplay));
        keeper.Get<CircleCollider2D>().isTrigger = true;
        keeper.Get<ShopOpen>().ShopName = "PromoShop1";
        GameObject talk = Button("TalkButton", promo, keeper.Get<ShopOpen>(), "Converse");
        talk.AddComponent<Canvas>();
        Engine.Shows(talk.AddComponent<Animator>(), "TalkUp");
    }
}
