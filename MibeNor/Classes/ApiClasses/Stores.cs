/*
 * Describes the store list response, in which StoreClass carries a list of Store records. Each
 * record holds a code, name, phone, three address lines and a GPS position, all as strings.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace MibeNor.Classes.ApiClasses
{
  class StoreClass : NewApiResponse
  {
    [JsonProperty(PropertyName = "list_stores")]
    public List<Store> ListStores { get; set; }
  }

  class Store
  {
    /// <summary>
    /// This uses the same key as Stock.StoreCode, so stock rows can be matched to stores.
    /// </summary>
    [JsonProperty(PropertyName = "store_code_365")]
    public string StoreCode365 { get; set; }

    [JsonProperty(PropertyName = "store_name")]
    public string StoreName { get; set; }

    [JsonProperty(PropertyName = "tel")]
    public string Telephone { get; set; }

    [JsonProperty(PropertyName = "address_line_1")]
    public string AddressLine1 { get; set; }

    [JsonProperty(PropertyName = "address_line_2")]
    public string AddressLine2 { get; set; }

    [JsonProperty(PropertyName = "address_line_3")]
    public string AddressLine3 { get; set; }

    /// <summary>
    /// The coordinates arrive as strings, so callers must parse them and handle blank or malformed
    /// values.
    /// </summary>
    [JsonProperty(PropertyName = "gps_latitude")]
    public string GpsLatitude { get; set; }

    [JsonProperty(PropertyName = "gps_longitude")]
    public string GpsLongitude { get; set; }
  }
}
