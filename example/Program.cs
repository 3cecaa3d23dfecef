using System;
using Common.Define.Services.Evrenor.EvrenorMinRetailPriceControl;

namespace Common.Define.Example;

/// <summary>
/// Reads the reports given as arguments, oldest dated name first, and prints each offer's SKU.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        new PlainTextReportReader().ReadMany(
            args,
            (fileName, records) =>
            {
                foreach (EvrenorMinRetailPriceControlRecord record in records)
                {
                    Console.WriteLine(record.TryParseUrlToGetSku(out long sku)
                        ? $"{fileName}: {sku}"
                        : $"{fileName}: no SKU in {record.Url}");
                }
            },
            (fileName, exception) => Console.WriteLine($"{fileName}: error: {exception.Message}"));
    }
}
