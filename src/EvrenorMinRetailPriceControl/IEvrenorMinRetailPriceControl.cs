/*
 * Declares the singleton service, resolved with an IApplicationContext dependency, that creates
 * report readers, lists marketplaces and sellers, and loads, merges or clears locally stored
 * records.
 */
using Common.Define.Services.Resolver;
using System;
using System.Collections.Generic;

namespace Common.Define.Services.Evrenor.EvrenorMinRetailPriceControl;

[ResolverDependency(new Type[] { typeof(IApplicationContext) })]
public interface IEvrenorMinRetailPriceControl : ISingletonResolvableObject
{
    IEvrenorMinRetailPriceControlReportReader CreateReportReader();

    IReadOnlyList<string> GetAllMarketplaces();

    IReadOnlyList<string> GetAllSellers();

    // Appends the matching records to targetList instead of returning a list.
    void LoadFromLocalDatabase(
        DateTime startDateTime,
        DateTime endDateTime,
        List<EvrenorMinRetailPriceControlRecord> targetList,
        Func<EvrenorMinRetailPriceControlRecord, bool>? whereFunc = null);

    void MergeToLocalDatabase(
        IReadOnlyList<EvrenorMinRetailPriceControlRecord> data);

    void ClearLocalDatabase();
}
