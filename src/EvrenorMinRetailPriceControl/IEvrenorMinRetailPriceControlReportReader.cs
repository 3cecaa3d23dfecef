/*
 * Reads one report file into a list of records, optionally filtered, and exposes a LogMessage
 * event for text messages.
 */
using System;
using System.Collections.Generic;

namespace Common.Define.Services.Evrenor.EvrenorMinRetailPriceControl;

public interface IEvrenorMinRetailPriceControlReportReader
{
    event Action<string>? LogMessage;

    IReadOnlyList<EvrenorMinRetailPriceControlRecord> Read(string fileName, Func<EvrenorMinRetailPriceControlRecord, bool>? filterFunc = null);
}
