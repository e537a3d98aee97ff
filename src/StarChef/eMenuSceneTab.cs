/*
 * Numbers four menu tabs from 0 to 3: appetizer, main course, dessert and beverages.
 */
namespace StarChef
{
    public enum eMenuSceneTab
    {
        eTabAppetizer = 0,
        eTabMainCourse = 1,
        eTabDessert = 2,
        eTabBeverages = 3,
    }
}
