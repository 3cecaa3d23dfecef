/*
 * Holds one row of a minimum-retail-price control report as read-only values, keeping prices and
 * deviation as raw strings. It also extracts a numeric SKU from the row's URL by trying fixed
 * patterns in order.
 */
using System;
using System.Text.RegularExpressions;

namespace Common.Define.Services.Evrenor.EvrenorMinRetailPriceControl;

public class EvrenorMinRetailPriceControlRecord
{
    /// <summary>
    /// Patterns are tried in array order and the first match wins, even where a later pattern would
    /// give another number. Each pattern needs at least seven digits, so shorter runs are ignored.
    /// For example, in ".../product/1234567" the first two patterns find no digit run followed by a
    /// slash, so the third yields 1234567.
    /// </summary>
    private static readonly Regex[] _urlPatterns = new Regex[]
    {
        new Regex(@"-([0-9]{7,})/"),
        new Regex(@"/([0-9]{7,})/"),
        new Regex(@"/product/([0-9]{7,})"),
        new Regex(@"&product_id=([0-9]{7,})")
    };

    public EvrenorMinRetailPriceControlRecord(
        string sourceFileName,
        string? marketPlace,
        string? productName,
        string? offerId,
        string? seller,
        string? affiliate,
        string? url,
        string? sellerProductName,
        string? minRetailPrice,
        string? sellerPrice,
        string? sellerPromoPrice,
        string? deviation,
        DateTime dateTime,
        bool isFictiveTime)
    {
        SourceFileName = sourceFileName;
        MarketPlace = marketPlace;
        ProductName = productName;
        OfferId = offerId;
        Seller = seller;
        Affiliate = affiliate;
        Url = url;
        SellerProductName = sellerProductName;
        MinRetailPrice = minRetailPrice;
        SellerPrice = sellerPrice;
        SellerPromoPrice = sellerPromoPrice;
        Deviation = deviation;
        DateTime = dateTime;
        IsFictiveTime = isFictiveTime;
    }

    public string SourceFileName { get; }

    public string? MarketPlace { get; }

    public string? ProductName { get; }

    public string? OfferId { get; }

    public string? Seller { get; }

    public string? Affiliate { get; }

    public string? Url { get; }

    public string? SellerProductName { get; }

    public string? MinRetailPrice { get; }

    public string? SellerPrice { get; }

    public string? SellerPromoPrice { get; }

    public string? Deviation { get; }

    public DateTime DateTime { get; }

    public bool IsFictiveTime { get; }

    public static bool TryParseUrlToGetSku(string? url, out long sku)
    {
        // sku stays 0 on every false return, including null or blank URLs and URLs that no pattern
        // matches.
        sku = 0;
        if (string.IsNullOrWhiteSpace(url))
        {
            return false;
        }
        foreach (Regex pattern in _urlPatterns)
        {
            Match match = pattern.Match(url);
            if (match.Success)
            {
                // A digit run longer than a long can hold is no SKU: false with sku 0.
                return long.TryParse(match.Groups[1].Value, out sku);
            }
        }
        return false;
    }

    /// <summary>
    /// Instance shortcut that applies the static parser to this record's Url.
    /// </summary>
    public bool TryParseUrlToGetSku(out long sku)
    {
        return TryParseUrlToGetSku(Url, out sku);
    }
}
