/*
 * Supplies a fixed table of 21 food items, ids 0 to 20, each with a price. GetItemList builds the
 * items as objects with count 0 and index 4, while GetPrice answers a single id from its own
 * switch. The two tables must therefore be edited together to stay consistent.
 */
using System.Collections.Generic;

public class OneFoodItem
{
    public int itemId;
    public int itemPrice;
    public int itemcount;
    public int itemIndex;
    /// <summary>
    /// count and index are optional, so the two-argument calls in GetItemList get itemcount 0 and
    /// itemIndex 4.
    /// </summary>
    public OneFoodItem(int id, int price, int count = 0, int index = 4)
    {
        itemId = id;
        itemPrice = price;
        itemcount = count;
        itemIndex = index;
    }

}
public class FoodPrice
{
    /// <summary>
    /// Equals the number of entries GetItemList creates.
    /// </summary>
    private static int FoodCount = 21;

    public static List<OneFoodItem> GetItemList()
    {

        // A new list and new item objects are built on every call, so a caller changing itemcount
        // on one result does not affect later calls.
        List<OneFoodItem> itemList = new List<OneFoodItem>() {
            new OneFoodItem(0, 2),
            new OneFoodItem(1, 4),
            new OneFoodItem(2, 5),
            new OneFoodItem(3, 4),
            new OneFoodItem(4, 5),
            new OneFoodItem(5, 3),
            new OneFoodItem(6, 3),
            new OneFoodItem(7, 2),
            new OneFoodItem(8, 15),
            new OneFoodItem(9, 4),
            new OneFoodItem(10, 10),
            new OneFoodItem(11,3),
            new OneFoodItem(12,2),
            new OneFoodItem(13,1),
            new OneFoodItem(14,8),
            new OneFoodItem(15,3),
            new OneFoodItem(16,2),
            new OneFoodItem(17,1),
            new OneFoodItem(18,3),
            new OneFoodItem(19,1),
            new OneFoodItem(20,8)
        };
        return itemList;
    }

    public static  int GetPrice(int itemId)
    {
        // Stays 0 when itemId is outside 0 to 20, so an unknown or negative id prices at 0 rather
        // than failing; for example GetPrice(8) returns 15 and GetPrice(21) returns 0.
        int value = 0;
       
        switch (itemId)
        {
            case 0:
                value=2;
                break;
            case 1:
                value=4;
                break;
            case 2:
                value=5;
                break;
            case 3:
                value=4;
                break;
            case 4:
                value=5;
                break;
            case 5:
                value=3;
                break;
            case 6:
                value=3;
                break;
            case 7:
                value=2;
                break;
            case 8:
                value=15;
                break;
            case 9:
                value=4;
                break;
            case 10:
                value=10;
                break;
            case 11:
                value=3;
                break;
            case 12:
                value=2;
                break;
            case 13:
                value=1;
                break;
            case 14:
                value=8;
                break;
            case 15:
                value=3;
                break;
            case 16:
                value=2;
                break;
            case 17:
                value=1;
                break;
            case 18:
                value=3;
                break;
            case 19:
                value=1;
                break;
            case 20:
                value=8;
                break;
        }
        return value;
    }
}
