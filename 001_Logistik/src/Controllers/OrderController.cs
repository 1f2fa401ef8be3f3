namespace Logistik.Controllers
{
    /// <summary>
    /// The picking screens' sort order and where the order-row list returns to after picking.
    /// </summary>
    public class OrderController
    {
        public static OrderController Instance { get; } = new OrderController();

        public int SortOrderBy { get; set; }

        public OrderListReturnMode OrderRowsReturnToMode { get; set; }
    }
}
