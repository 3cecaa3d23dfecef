/*
 * Reads several report files in date order. Each file's records or its exception go to separate
 * callbacks, so one failing file does not stop the rest.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace Common.Define.Services.Evrenor.EvrenorMinRetailPriceControl;

public static class EvrenorMinRetailPriceControlReportReaderExtensions
{
    public static void ReadMany(
        this IEvrenorMinRetailPriceControlReportReader me,
        IReadOnlyCollection<string> fileNames,
        Action<string, IReadOnlyList<EvrenorMinRetailPriceControlRecord>> callback,
        Action<string, Exception> errorCallback,
        Func<EvrenorMinRetailPriceControlRecord, bool>? filterFunc = null)
    {
        foreach (string fileName in fileNames
            .OrderBy(s =>
            {
                // A file named as day.month.year sorts by that date. A name that does not parse as
                // dd.MM.yyyy gets DateTime.MaxValue, which puts it after all dated files.
                if (DateTime.TryParseExact(Path.GetFileNameWithoutExtension(s), "dd.MM.yyyy", null, DateTimeStyles.AssumeLocal, out var dateTime))
                {
                    return dateTime;
                }
                return DateTime.MaxValue;
            })
            .ToArray())
        {
            // The try also covers callback, so an exception thrown inside callback is reported
            // through errorCallback for that file.
            try
            {
                IReadOnlyList<EvrenorMinRetailPriceControlRecord> list = me.Read(fileName, filterFunc);
                callback.Invoke(fileName, list);
            }
            catch (Exception exception)
            {
                errorCallback.Invoke(fileName, exception);
            }
        }
    }
}
