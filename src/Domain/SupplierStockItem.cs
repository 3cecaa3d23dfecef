namespace Common.Define.Domain.Misc.Suppliers;

/// <summary>
/// One item of a supplier's stock.
/// </summary>
public class SupplierStockItem
{
}
