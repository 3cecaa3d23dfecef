/*
 * Declares a singleton-resolvable service that returns the supplier stock items for a given
 * Evrenor store name.
 */
using System.Collections.Generic;
using Common.Define.Domain.Misc.Suppliers;
using Common.Define.Services.Resolver;

namespace Common.Define.Services.Evrenor.EvrenorConnector;

public interface IEvrenorConnector : ISingletonResolvableObject
{
    IReadOnlyList<SupplierStockItem> GetStocks(string evrenorStore);
}
