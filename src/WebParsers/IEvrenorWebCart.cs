/*
 * Disposable web cart session for adding a comment, checking quantities and outcome, and
 * submitting an order.
 */
using System;
using System.Collections.Generic;

namespace Common.Define.Services.Evrenor.WebParsers;

public interface IEvrenorWebCart : IDisposable
{
    void SetComment(string comment);

    void CheckQuantities(KeyValuePair<string, int>[] quantities);

    void CheckSuccess();

    void SubmitOrder();
}
