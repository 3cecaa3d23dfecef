using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Common.Define.Services.Evrenor.EvrenorMinRetailPriceControl;

namespace Common.Define.Example;

/// <summary>
/// Reads a plain text report with one offer URL a line; the file's write time stands in for the
/// report's time, so every record is marked as fictive time.
/// </summary>
public class PlainTextReportReader : IEvrenorMinRetailPriceControlReportReader
{
    public event Action<string>? LogMessage { add { } remove { } }

    public IReadOnlyList<EvrenorMinRetailPriceControlRecord> Read(string fileName, Func<EvrenorMinRetailPriceControlRecord, bool>? filterFunc = null)
    {
        string[] lines = File.ReadAllLines(fileName);
        DateTime writeTime = File.GetLastWriteTime(fileName);
        return lines
            .Where(line => !string.IsNullOrWhiteSpace(line))
            .Select(line => new EvrenorMinRetailPriceControlRecord(
                Path.GetFileName(fileName), null, null, null, null, null, line.Trim(), null, null, null, null, null, writeTime, true))
            .Where(filterFunc ?? (_ => true))
            .ToList();
    }
}
