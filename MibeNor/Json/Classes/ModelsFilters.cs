/*
 * Carries the model catalog query sent as JSON, adding model selections to the page number, page
 * size and only-counted fields of PagingFilters. Each value sits in a private auto-property behind
 * a public property whose getter supplies a fallback when the stored value is null or empty.
 * ActiveType falls back to Constants.ApiActive and the eCommerce type to
 * Constants.ApiECommerceOnly, so a request built without setting them still filters on those. The
 * other selections fall back to an empty string. Setters store input unchanged, so the fallback is
 * applied on every read.
 */
using Newtonsoft.Json;
using MibeNor.Classes.Static;

namespace MibeNor.Json.Classes
{
	/// <summary>
	/// MD's filters.
	/// </summary>
	class ModelsFilters : PagingFilters
	{
        /// <summary>
        /// Active type.
        /// </summary>
        string activeType { get; set; }
        /// <summary>
        /// Assigning null or "" does not clear this filter: the getter then returns
        /// Constants.ApiActive again, so only a non-empty value replaces it.
        /// </summary>
        [JsonProperty(PropertyName = "active_type")]
        public string ActiveType
        {
            get => (!string.IsNullOrEmpty(activeType)) ?
                activeType :
                Constants.ApiActive;       // active models
            set => activeType = value;
        }

        /// <summary>
        /// eCommerce type.
        /// </summary>
        string ecommerceType { get; set; }
        /// <summary>
        /// The public name Ecommerce differs from both the backing name and the JSON key
        /// ecommerce_type; only the JsonProperty name decides what appears in the body.
        /// </summary>
        [JsonProperty(PropertyName = "ecommerce_type")]
        public string Ecommerce
        {
            // Example: with ecommerceType left null, the JSON carries Constants.ApiECommerceOnly;
            // once it is set to a non-empty value, that value is sent instead.
            get => (!string.IsNullOrEmpty(ecommerceType)) ?
                ecommerceType :
                Constants.ApiECommerceOnly;       // models for eCommerce only 
            set => ecommerceType = value;
        }

        /// <summary>
        /// Models categories.
        /// </summary>
        string categories { get; set; }
        /// <summary>
        /// Selections such as categories are single strings; any list format inside them is up to
        /// the caller and is passed through unchanged.
        /// </summary>
        [JsonProperty(PropertyName = "categories_selection")]
        public string Categories
        {
            get => (!string.IsNullOrEmpty(categories)) ? categories : "";
            set => categories = value;
        }

        /// <summary>
        /// Models departments.
        /// </summary>
        string departments { get; set; }
        [JsonProperty(PropertyName = "departments_selection")]
        public string Departments
        {
            get => (!string.IsNullOrEmpty(departments)) ? departments : "";
            set => departments = value;
        }

        /// <summary>
        /// Models' supplier
        /// </summary>
        string modelsSupplier { get; set; }
        [JsonProperty(PropertyName = "models_supplier_selection")]
        public string ModelsSupplier
        {
            get => (!string.IsNullOrEmpty(modelsSupplier)) ? modelsSupplier : "";
            set => modelsSupplier = value;
        }

        /// <summary>
        /// Brand.
        /// </summary>
        string brands { get; set; }
        /// <summary>
        /// Example: after Brands = null, the body contains "brands_selection": "" rather than a
        /// null or a missing key.
        /// </summary>
        [JsonProperty(PropertyName = "brands_selection")]
        public string Brands
        {
            get => (!string.IsNullOrEmpty(brands)) ? brands : "";
            set => brands = value;
        }

        /// <summary>
        /// Season selection.
        /// </summary>
        string seasons { get; set; }
        [JsonProperty(PropertyName = "seasons_selection")]
        public string Seasons
        {
            get => (!string.IsNullOrEmpty(seasons)) ? seasons : "";
            set => seasons = value;
        }

        /// <summary>
        /// Models sizes'group.
        /// </summary>
        string sizeGroup { get; set; }
        /// <summary>
        /// Like the other plain selections, an empty sizes group yields "" rather than a default,
        /// so no filter value is substituted for it.
        /// </summary>
        [JsonProperty(PropertyName = "sizes_group_selection")]
        public string SizeGroup
        {
            get => (!string.IsNullOrEmpty(sizeGroup)) ? sizeGroup : "";
            set => sizeGroup = value;
        }

        /// <summary>
        /// Is on offer type selection.
        /// </summary>
        string isOnOfferType { get; set; }
        /// <summary>
        /// IsOnOfferType is written under the key attributes_1_selection, so renaming either the
        /// property's JSON key or its meaning on its own changes which attribute the request
        /// filters on.
        /// </summary>
        [JsonProperty(PropertyName = "attributes_1_selection")]
        public string IsOnOfferType
        {
            get => (!string.IsNullOrEmpty(isOnOfferType)) ? isOnOfferType : "";
            set => isOnOfferType = value;
        }

        /// <summary>
        /// Attributes 2 selection.
        /// </summary>
        string attributes2 { get; set; }
        [JsonProperty(PropertyName = "attributes_2_selection")]
        public string Attributes2
        {
            get => (!string.IsNullOrEmpty(attributes2)) ? attributes2 : "";
            set => attributes2 = value;
        }

        /// <summary>
        /// Attributes 3 selection.
        /// </summary>
        string attributes3 { get; set; }
        [JsonProperty(PropertyName = "attributes_3_selection")]
        public string Attributes3
        {
            get => (!string.IsNullOrEmpty(attributes3)) ? attributes3 : "";
            set => attributes3 = value;
        }

        /// <summary>
        /// Attributes 4 selection.
        /// </summary>
        string attributes4 { get; set; }
        [JsonProperty(PropertyName = "attributes_4_selection")]
        public string Attributes4
        {
            get => (!string.IsNullOrEmpty(attributes4)) ? attributes4 : "";
            set => attributes4 = value;
        }

        /// <summary>
        /// Attributes 5 selection.
        /// </summary>
        string attributes5 { get; set; }
        [JsonProperty(PropertyName = "attributes_5_selection")]
        public string Attributes5
        {
            get => (!string.IsNullOrEmpty(attributes5)) ? attributes5 : "";
            set => attributes5 = value;
        }

        /// <summary>
        /// Attributes 6 selection.
        /// </summary>
        string attributes6 { get; set; }
        [JsonProperty(PropertyName = "attributes_6_selection")]
        public string Attributes6
        {
            get => (!string.IsNullOrEmpty(attributes6)) ? attributes6 : "";
            set => attributes6 = value;
        }

        /// <summary>
        /// Search by code.
        /// </summary>
        string keywordSearchModelCode365 { get; set; }
        /// <summary>
        /// Keyword searches by code and by name use separate keys; an unset one is sent as an empty
        /// string rather than left out.
        /// </summary>
        [JsonProperty(PropertyName = "keyword_search_model_code_365")]
        public string KeywordSearchModelCode365
        {
            get => (!string.IsNullOrEmpty(keywordSearchModelCode365)) ? keywordSearchModelCode365 : "";
            set => keywordSearchModelCode365 = value;
        }

        /// <summary>
        /// Search by name.
        /// </summary>
        string keywordSearchModelName { get; set; }
        [JsonProperty(PropertyName = "keyword_search_model_name")]
        public string KeywordSearchModelName
        {
            get => (!string.IsNullOrEmpty(keywordSearchModelName)) ? keywordSearchModelName : "";
            set => keywordSearchModelName = value;
        }

        /// <summary>
        /// Request password (Y to request password; N to not request a password, returning the entire catalog)
        /// </summary>
        string requestPassword365 { get; set; }
        /// <summary>
        /// No Y or N is supplied here: when unset, request_password_365 is serialized as an empty
        /// string, so the Y/N choice in the summary depends entirely on the caller setting it.
        /// </summary>
        [JsonProperty(PropertyName = "request_password_365")]
        public string RequestPassword365
        {
            get => (!string.IsNullOrEmpty(requestPassword365)) ? requestPassword365 : "";
            set => requestPassword365 = value;
        }
    }
}
