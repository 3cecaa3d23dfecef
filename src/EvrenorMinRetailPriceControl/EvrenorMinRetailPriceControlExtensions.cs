/*
 * Wraps the interface's fill-a-list LoadFromLocalDatabase in overloads that allocate and return a
 * new list, one of them binding a caller-supplied context into the filter.
 */
using System;
using System.Collections.Generic;

namespace Common.Define.Services.Evrenor.EvrenorMinRetailPriceControl;

public static class EvrenorMinRetailPriceControlExtensions
{
    public static IReadOnlyList<EvrenorMinRetailPriceControlRecord> LoadFromLocalDatabase(
        this IEvrenorMinRetailPriceControl me,
        DateTime startDateTime,
        DateTime endDateTime,
        Func<EvrenorMinRetailPriceControlRecord, bool>? whereFunc = null)
    {
        List<EvrenorMinRetailPriceControlRecord> result = new();
        me.LoadFromLocalDatabase(startDateTime, endDateTime, result, whereFunc);
        return result;
    }

    public static IReadOnlyList<EvrenorMinRetailPriceControlRecord> LoadFromLocalDatabase<TContext>(
        this IEvrenorMinRetailPriceControl me,
        DateTime startDateTime,
        DateTime endDateTime,
        TContext context,
        Func<EvrenorMinRetailPriceControlRecord, TContext, bool> whereFunc)
    {
        List<EvrenorMinRetailPriceControlRecord> result = new();
        // The lambda captures context and passes it with each record, so the filter can use
        // outside state without the caller writing its own closure.
        me.LoadFromLocalDatabase(startDateTime, endDateTime, result, record => whereFunc.Invoke(record, context));
        return result;
    }
}
