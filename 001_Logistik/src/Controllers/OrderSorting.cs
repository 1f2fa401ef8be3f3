/*
 * One enum of sort modes. ProductNoReverse is an alias of ProductNoDesc, so both equal 4.
 */
namespace Logistik.Controllers
{
    public enum OrderSorting
    {
        ProductNo = 1,
        StockPlace = 2,
        PickedItems = 3,
        ProductNoDesc = 4,
        None = 5,
        ProductNoReverse = ProductNoDesc,
    }
}
