/*
 * Describes the per-store stock response, in which ListStockStoreItemsClass wraps an array of
 * Stock rows. Each row ties a store to an item and its model and holds that item's stock
 * quantities. The quantities are decimal, so fractional amounts survive deserialization.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace MibeNor.Classes.ApiClasses
{
  class ListStockStoreItemsClass : NewApiResponse
  {
    /// <summary>
    /// This is null when the key is missing and an empty array when the list is empty.
    /// </summary>
    [JsonProperty(PropertyName = "list_stock_stores_item")]
    public Stock[] List { get; set; }
  }

  class Stock
  {
    [JsonProperty(PropertyName = "store_code_365")]
    public string StoreCode { get; set; }

    [JsonProperty(PropertyName = "store_name")]
    public string StoreName { get; set; }

    [JsonProperty(PropertyName = "store_active")]
    public bool StoreActive { get; set; }

    [JsonProperty(PropertyName = "item_code_365")]
    public string ItemCode { get; set; }

    [JsonProperty(PropertyName = "model_code_365")]
    public string ModelCode { get; set; }

    [JsonProperty(PropertyName = "item_name")]
    public string ItemName { get; set; }

    /// <summary>
    /// Each quantity stays 0 when its key is absent, so a 0 cannot tell a missing value from a real
    /// zero.
    /// </summary>
    [JsonProperty(PropertyName = "stock")]
    public decimal StockAvailable { get; set; }

    [JsonProperty(PropertyName = "stock_on_transfer")]
    public decimal StockOnTransfer { get; set; }

    [JsonProperty(PropertyName = "stock_reserved")]
    public decimal StockReserved { get; set; }

    [JsonProperty(PropertyName = "stock_ordered")]
    public decimal StockOrdered { get; set; }

    /// <summary>
    /// The key is matched exactly as written, so changing the string stops this value from being
    /// filled.
    /// </summary>
    [JsonProperty(PropertyName = "mininum_stock")]
    public decimal MinimumStock { get; set; }

    [JsonProperty(PropertyName = "required_stock")]
    public decimal RequiredStock { get; set; }
  }
}
