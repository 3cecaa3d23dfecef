/*
 * Checks three behaviours: reading SKUs from offer URLs, reading many report files, and loading
 * records in a date range. Two private classes replace the real services. TestReportReader gives
 * each file one record with a URL and one without, and throws for "broken.xlsx".
 * TestMinRetailPriceControl filters a fixed array and throws for every member these tests do not
 * call.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Common.Define.Services.Evrenor.EvrenorMinRetailPriceControl;
using Xunit;

namespace Common.Define.Tests;

public class EvrenorMinRetailPriceControlTests
{
    /// <summary>
    /// Sets only the source file name, URL and date, with the fictive-time flag false, and passes
    /// null for every other field; an omitted date becomes DateTime's default value.
    /// </summary>
    private static EvrenorMinRetailPriceControlRecord Record(string fileName, string? url, DateTime dateTime = default)
    {
        return new EvrenorMinRetailPriceControlRecord(
            fileName, null, null, null, null, null, url, null, null, null, null, null, dateTime, false);
    }

    /// <summary>
    /// The four cases cover a dash before the digits, a bare digit path segment, a segment after
    /// "/product/" and a "product_id" query value, each with a seven-digit SKU.
    /// </summary>
    [Theory]
    [InlineData("https://shop.example/catalog/drill-1234567/", 1234567)]
    [InlineData("https://shop.example/catalog/2345678/", 2345678)]
    [InlineData("https://shop.example/product/3456789", 3456789)]
    [InlineData("https://shop.example/item?ref=1&product_id=4567890", 4567890)]
    public void TryParseUrlToGetSku_TakesSkuFromEachUrlForm(string url, long expected)
    {
        Assert.True(Record("report.xlsx", url).TryParseUrlToGetSku(out long sku));
        Assert.Equal(expected, sku);
    }

    [Fact]
    public void TryParseUrlToGetSku_FirstPatternWinsAndOtherUrlsGiveNoSku()
    {
        // This URL matches both the dashed form and the "/product/" form, and the expected 1111111
        // shows the dashed form is checked first.
        Assert.True(EvrenorMinRetailPriceControlRecord.TryParseUrlToGetSku("https://shop.example/drill-1111111/product/2222222", out long sku));
        Assert.Equal(1111111, sku);

        // Six digits after the dash are not enough to count as a SKU.
        Assert.False(EvrenorMinRetailPriceControlRecord.TryParseUrlToGetSku("https://shop.example/drill-123456/", out sku));
        Assert.False(EvrenorMinRetailPriceControlRecord.TryParseUrlToGetSku(" ", out sku));
        // The out value is expected to be 0 when parsing fails.
        Assert.Equal(0, sku);
        Assert.False(Record("report.xlsx", null).TryParseUrlToGetSku(out sku));
        // Twenty digits do not fit in a long, and the expected false shows that the later
        // "/product/1234567" match is not used instead.
        Assert.False(EvrenorMinRetailPriceControlRecord.TryParseUrlToGetSku("https://shop.example/drill-12345678901234567890/product/1234567", out sku));
        Assert.Equal(0, sku);
    }

    [Fact]
    public void ReadMany_ReadsDatedNamesOldestFirstThenOthersInGivenOrderWithFilter()
    {
        List<string> read = new();
        // The names follow the day.month.year pattern, so 31.12.2025 is expected before
        // 02.01.2026, while the undated names keep their given order. The filter drops each file's
        // null-URL record, which makes Assert.Single hold.
        new TestReportReader().ReadMany(
            new[] { "notes.txt", "02.01.2026.xlsx", "31.12.2025.xlsx", "extra.txt" },
            (fileName, records) =>
            {
                Assert.NotNull(Assert.Single(records).Url);
                read.Add(fileName);
            },
            (fileName, exception) => throw exception,
            record => record.Url != null);

        Assert.Equal(new[] { "31.12.2025.xlsx", "02.01.2026.xlsx", "notes.txt", "extra.txt" }, read);
    }

    [Fact]
    public void ReadMany_SendsAFailedFileToErrorCallbackAndReadsTheRest()
    {
        List<string> read = new();
        List<string> failed = new();
        // "broken.xlsx" throws in Read, its message reaches the error callback, and the two dated
        // files are still read in date order.
        new TestReportReader().ReadMany(
            new[] { "02.01.2026.xlsx", "broken.xlsx", "01.01.2026.xlsx" },
            (fileName, records) => read.Add(fileName),
            (fileName, exception) => failed.Add(fileName + ": " + exception.Message));

        Assert.Equal(new[] { "01.01.2026.xlsx", "02.01.2026.xlsx" }, read);
        Assert.Equal(new[] { "broken.xlsx: cannot read" }, failed);
    }

    [Fact]
    public void LoadFromLocalDatabase_ReturnsNewListOfFilteredRecordsInRange()
    {
        // Expected results: b.xlsx is dropped by the URL predicate, d.xlsx falls after the end
        // date, and c.xlsx has no "drill" in its URL.
        TestMinRetailPriceControl service = new(
            Record("a.xlsx", "https://shop.example/drill-1234567/", new DateTime(2026, 1, 1)),
            Record("b.xlsx", null, new DateTime(2026, 1, 2)),
            Record("c.xlsx", "https://shop.example/saw-7654321/", new DateTime(2026, 1, 3)),
            Record("d.xlsx", "https://shop.example/drill-2345678/", new DateTime(2026, 2, 1)));
        DateTime start = new(2026, 1, 1);
        DateTime end = new(2026, 1, 31);

        IReadOnlyList<EvrenorMinRetailPriceControlRecord> plain = service.LoadFromLocalDatabase(start, end, record => record.Url != null);
        IReadOnlyList<EvrenorMinRetailPriceControlRecord> withContext = service.LoadFromLocalDatabase(
            start, end, "drill", (record, context) => record.Url?.Contains(context) == true);

        Assert.Equal(new[] { "a.xlsx", "c.xlsx" }, plain.Select(record => record.SourceFileName));
        Assert.Equal(new[] { "a.xlsx" }, withContext.Select(record => record.SourceFileName));
    }

    private sealed class TestReportReader : IEvrenorMinRetailPriceControlReportReader
    {
        public event Action<string>? LogMessage { add { } remove { } }

        /// <summary>
        /// Applies the filter the same way the plain text reader does, so a null filter keeps every
        /// record.
        /// </summary>
        public IReadOnlyList<EvrenorMinRetailPriceControlRecord> Read(string fileName, Func<EvrenorMinRetailPriceControlRecord, bool>? filterFunc = null)
        {
            if (fileName == "broken.xlsx")
            {
                throw new IOException("cannot read");
            }
            EvrenorMinRetailPriceControlRecord[] records = { Record(fileName, "https://shop.example/drill-1234567/"), Record(fileName, null) };
            return records.Where(filterFunc ?? (_ => true)).ToList();
        }
    }

    private sealed class TestMinRetailPriceControl : IEvrenorMinRetailPriceControl
    {
        private readonly EvrenorMinRetailPriceControlRecord[] _records;

        public TestMinRetailPriceControl(params EvrenorMinRetailPriceControlRecord[] records)
        {
            _records = records;
        }

        public void LoadFromLocalDatabase(
            DateTime startDateTime,
            DateTime endDateTime,
            List<EvrenorMinRetailPriceControlRecord> targetList,
            Func<EvrenorMinRetailPriceControlRecord, bool>? whereFunc = null)
        {
            // Both range ends are inclusive. The end value 2026-01-31 is midnight, so a record
            // later that same day would be left out. A null whereFunc keeps every record in range.
            targetList.AddRange(_records.Where(record =>
                record.DateTime >= startDateTime && record.DateTime <= endDateTime && (whereFunc?.Invoke(record) ?? true)));
        }

        public IEvrenorMinRetailPriceControlReportReader CreateReportReader() => throw new NotSupportedException();

        public IReadOnlyList<string> GetAllMarketplaces() => throw new NotSupportedException();

        public IReadOnlyList<string> GetAllSellers() => throw new NotSupportedException();

        public void MergeToLocalDatabase(IReadOnlyList<EvrenorMinRetailPriceControlRecord> data) => throw new NotSupportedException();

        public void ClearLocalDatabase() => throw new NotSupportedException();
    }
}
