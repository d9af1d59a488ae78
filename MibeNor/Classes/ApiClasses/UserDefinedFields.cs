/*
 * Describes the user-defined field list, where each entry gives an API field code with its type,
 * caption and target, all as plain strings.
 */
using Newtonsoft.Json;

namespace MibeNor.Classes.ApiClasses
{
  class UserDefinedFieldsClass : NewApiResponse
  {
    /// <summary>
    /// This is null when the key is absent.
    /// </summary>
    [JsonProperty(PropertyName = "list_user_defined_fields")]
    public UserDefinedField[] UserDefinedFields { get; set; }
  }

  class UserDefinedField
  {
    [JsonProperty(PropertyName = "api_field_code")]
    public string FieldCode { get; set; }

    [JsonProperty(PropertyName = "field_type")]
    public string FieldType { get; set; }

    [JsonProperty(PropertyName = "field_caption")]
    public string FieldCaption { get; set; }

    [JsonProperty(PropertyName = "field_applied_to")]
    public string FieldAppliedTo { get; set; }
  }
}
