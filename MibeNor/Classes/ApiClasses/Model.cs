/*
 * Maps a catalogue model record from the JSON API onto properties through Newtonsoft.Json
 * attributes, then derives display values from it: an image URL built from Code, a name split into
 * brand and model lines, and a two-line price text. Each derived getter builds its value on first
 * read and caches it in a private field, so later changes to Code, Name, Brand or prices do not
 * show. SettingsClass and ApiSettings carry the image location from the settings response.
 */
using Newtonsoft.Json;
using PropertyChanged;
using MibeNor.Classes.Static;
using System;
using System.Text;
using Xamarin.Forms;

namespace MibeNor.Classes.ApiClasses
{
  /// <summary>
  /// The PropertyChanged attribute makes the class raise property-change events for its settable
  /// properties.
  /// </summary>
  [AddINotifyPropertyChangedInterface]
  class Model
  {
    #region Variables

    #region Public

    #region JsonProperty


    /// <summary>
    /// ImageUrl is built from this code, and Stock.ModelCode reads the same JSON key.
    /// </summary>
    [JsonProperty(PropertyName = "model_code_365")]
    public string Code { get; set; }


    [JsonProperty(PropertyName = "model_name")]
    public string Name { get; set; }


    [JsonProperty(PropertyName = "brand_name")]
    public string Brand { get; set; }


    /// <summary>
    /// The ten price tiers come in excluding and including pairs, but only PriceIncl1 and
    /// PriceIncl3 feed PriceFormat; a key missing from the JSON leaves its value at 0.
    /// </summary>
    [JsonProperty(PropertyName = "price_excl_1")]
    public double PriceExcl1 { get; set; }


    [JsonProperty(PropertyName = "price_incl_1")]
    public double PriceIncl1 { get; set; }


    [JsonProperty(PropertyName = "price_excl_2")]
    public double PriceExcl2 { get; set; }


    [JsonProperty(PropertyName = "price_incl_2")]
    public double PriceIncl2 { get; set; }


    [JsonProperty(PropertyName = "price_excl_3")]
    public double PriceExcl3 { get; set; }


    [JsonProperty(PropertyName = "price_incl_3")]
    public double PriceIncl3 { get; set; }


    [JsonProperty(PropertyName = "price_excl_4")]
    public double PriceExcl4 { get; set; }


    [JsonProperty(PropertyName = "price_incl_4")]
    public double PriceIncl4 { get; set; }


    [JsonProperty(PropertyName = "price_excl_5")]
    public double PriceExcl5 { get; set; }


    [JsonProperty(PropertyName = "price_incl_5")]
    public double PriceIncl5 { get; set; }


    [JsonProperty(PropertyName = "price_excl_6")]
    public double PriceExcl6 { get; set; }


    [JsonProperty(PropertyName = "price_incl_6")]
    public double PriceIncl6 { get; set; }


    [JsonProperty(PropertyName = "price_excl_7")]
    public double PriceExcl7 { get; set; }


    [JsonProperty(PropertyName = "price_incl_7")]
    public double PriceIncl7 { get; set; }


    [JsonProperty(PropertyName = "price_excl_8")]
    public double PriceExcl8 { get; set; }


    [JsonProperty(PropertyName = "price_incl_8")]
    public double PriceIncl8 { get; set; }


    [JsonProperty(PropertyName = "price_excl_9")]
    public double PriceExcl9 { get; set; }


    [JsonProperty(PropertyName = "price_incl_9")]
    public double PriceIncl9 { get; set; }


    [JsonProperty(PropertyName = "price_excl_10")]
    public double PriceExcl10 { get; set; }


    [JsonProperty(PropertyName = "price_incl_10")]
    public double PriceIncl10 { get; set; }


    [JsonProperty(PropertyName = "text_field_1_value")]
    public string OfferUrl { get; set; }
    #endregion

    [JsonIgnore]
    public string ImageUrl
    {
      get
      {
        // A blank result is not cached, so a Code that gives an empty URL calls the helper again
        // on every read.
        if (!string.IsNullOrWhiteSpace(_imageUrl)) return _imageUrl;

        // Code is read only until a non-blank URL is cached, so later changes to Code keep the old
        // URL.
        _imageUrl = DeviceHelper.ConstructImageUrl(Code);

        return _imageUrl;
      }
    }

    [JsonIgnore]
    public string NameToDisplay
    {
      get
      {
        if (!string.IsNullOrWhiteSpace(_nameToDisplay)) return _nameToDisplay;

        // A missing Name or Brand shows the Name as it is. StartsWith here is culture-sensitive
        // and case-sensitive.
        if (!string.IsNullOrEmpty(Brand) && Name != null && Name.StartsWith(Brand))
        {
          // With Brand "Acme" and Name "Acme Boot X", the result is "Acme", a line break, then
          // "Boot X"; Replace removes every "Acme " in Name, not only the leading one.
          StringBuilder sb = new StringBuilder(Brand);
          // AppendLine adds Environment.NewLine, while PriceFormat uses a literal "\n".
          sb.AppendLine();
          sb.Append(Name.Replace(Brand + " ", ""));
          _nameToDisplay = sb.ToString();
        }
        else
          _nameToDisplay = Name;

        // A null or blank Name leaves the cache empty, so this work repeats on the next read.
        return _nameToDisplay;
      }
    }

    [JsonIgnore]
    public FormattedString PriceFormat
    {
      get
      {
        // The text is built once per instance, and price changes after the first read are not
        // shown.
        if (_priceFormat != null) return _priceFormat;

        _priceFormat = new FormattedString();

        // The first span shows the tier-1 inclusive price struck through.
        _priceFormat.Spans.Add(new Span
        {
          TextDecorations = TextDecorations.Strikethrough,
          Text = string.Format(Constants.PRICE_FORMAT, PriceIncl1)
        });

        // The second span shows the tier-3 inclusive price in red, and its leading newline puts it
        // on its own line.
        _priceFormat.Spans.Add(new Span
        {
          TextColor = Color.Red,
          Text = "\n" + string.Format(Constants.PRICE_FORMAT, PriceIncl3)
        });

        return _priceFormat;
      }
    }

    /// <summary>
    /// This value is never read from JSON, so other code has to set it.
    /// </summary>
    [JsonIgnore]
    public bool OutOfStock { get; set; }
    #endregion

    #region Private

    [JsonIgnore]
    string _imageUrl;

    [JsonIgnore]
    string _nameToDisplay;

    [JsonIgnore]
    FormattedString _priceFormat;
    #endregion
    #endregion
  }

  class SettingsClass : NewApiResponse
  {
    /// <summary>
    /// Adds the settings object to the response fields inherited from NewApiResponse.
    /// </summary>
    [JsonProperty(PropertyName = "settings")]
    public ApiSettings Settings { get; set; }
  }

  class ApiSettings
  {
    [JsonProperty(PropertyName = "image_model_location")]
    public string ImageModelLocation { get; set; }
  }
}
