/*
 * Holds the stock search filters that Newtonsoft.Json serializes into the body of a stock listing
 * request, on top of the paging fields inherited from PagingFilters. Each property keeps the raw
 * value a caller set in a private field, but its getter substitutes a default when that value is
 * null, empty or whitespace, and serialization reads through the getters. So active_type and
 * ecommerce_type always carry a value from Constants, and every selection filter is sent as an
 * empty string rather than null or blanks.
 */
using Newtonsoft.Json;
using MibeNor.Classes.Static;

namespace MibeNor.Json.Classes
{
    internal class StockFilters : PagingFilters
    {
        /// <summary>
        /// Backing fields may hold null or whitespace; only the getters apply the defaults, so
        /// reading a field directly gives the raw value.
        /// </summary>
        private string activeType;
        [JsonProperty(PropertyName = "active_type")]
        public string ActiveType
        {
            // Example: after ActiveType = " ", both the getter and the JSON give
            // Constants.ApiActive, not the blank string.
            get => !string.IsNullOrWhiteSpace(activeType) ? activeType : Constants.ApiActive;
            set
            {
                activeType = value;
            }
        }

        private string ecommerceType;
        [JsonProperty(PropertyName = "ecommerce_type")]
        public string EcommerceType
        {
            // The same rule applies with Constants.ApiECommerceOnly as the fallback, so leaving
            // EcommerceType unset still sends that constant under ecommerce_type.
            get => !string.IsNullOrWhiteSpace(ecommerceType) ? ecommerceType : Constants.ApiECommerceOnly;
            set
            {
                ecommerceType = value;
            }
        }

        private string categories;
        [JsonProperty(PropertyName = "categories_selection")]
        public string Categories
        {
            // From here on the fallback is the empty string, so a null Categories goes out as
            // "categories_selection": "" rather than null.
            get => !string.IsNullOrWhiteSpace(categories) ? categories : "";
            set
            {
                categories = value;
            }
        }

        private string departments;
        [JsonProperty(PropertyName = "departments_selection")]
        public string Departments
        {
            // Setting a value and reading it back can differ: Departments = "\t" reads back as "".
            get => !string.IsNullOrWhiteSpace(departments) ? departments : "";
            set
            {
                departments = value;
            }
        }

        private string itemsSupplier;
        [JsonProperty(PropertyName = "items_supplier_selection")]
        public string ItemsSupplier
        {
            get => !string.IsNullOrWhiteSpace(itemsSupplier) ? itemsSupplier : "";
            set
            {
                itemsSupplier = value;
            }
        }

        private string brands;
        [JsonProperty(PropertyName = "brands_selection")]
        public string Brands
        {
            get => !string.IsNullOrWhiteSpace(brands) ? brands : "";
            set
            {
                brands = value;
            }
        }

        private string seasons;
        [JsonProperty(PropertyName = "seasons_selection")]
        public string Seasons
        {
            get => !string.IsNullOrWhiteSpace(seasons) ? seasons : "";
            set
            {
                seasons = value;
            }
        }

        private string models;
        [JsonProperty(PropertyName = "models_selection")]
        public string Models
        {
            get => !string.IsNullOrWhiteSpace(models) ? models : "";
            set
            {
                models = value;
            }
        }

        private string colours;
        [JsonProperty(PropertyName = "colours_selection")]
        public string Colours
        {
            get => !string.IsNullOrWhiteSpace(colours) ? colours : "";
            set
            {
                colours = value;
            }
        }

        private string sizes;
        [JsonProperty(PropertyName = "sizes_selection")]
        public string Sizes
        {
            // Sizes and SizesGroup are separate keys, sizes_selection and sizes_group_selection,
            // and each falls back on its own.
            get => !string.IsNullOrWhiteSpace(sizes) ? sizes : "";
            set
            {
                sizes = value;
            }
        }

        private string sizesGroup;
        [JsonProperty(PropertyName = "sizes_group_selection")]
        public string SizesGroup
        {
            get => !string.IsNullOrWhiteSpace(sizesGroup) ? sizesGroup : "";
            set
            {
                sizesGroup = value;
            }
        }

        private string attributes1;
        [JsonProperty(PropertyName = "attributes_1_selection")]
        public string Attributes1
        {
            // The six attribute filters follow the same pattern, one JSON key per index from
            // attributes_1_selection to attributes_6_selection.
            get => !string.IsNullOrWhiteSpace(attributes1) ? attributes1 : "";
            set
            {
                attributes1 = value;
            }
        }

        private string attributes2;
        [JsonProperty(PropertyName = "attributes_2_selection")]
        public string Attributes2
        {
            get => !string.IsNullOrWhiteSpace(attributes2) ? attributes2 : "";
            set
            {
                attributes2 = value;
            }
        }

        private string attributes3;
        [JsonProperty(PropertyName = "attributes_3_selection")]
        public string Attributes3
        {
            get => !string.IsNullOrWhiteSpace(attributes3) ? attributes3 : "";
            set
            {
                attributes3 = value;
            }
        }

        private string attributes4;
        [JsonProperty(PropertyName = "attributes_4_selection")]
        public string Attributes4
        {
            get => !string.IsNullOrWhiteSpace(attributes4) ? attributes4 : "";
            set
            {
                attributes4 = value;
            }
        }

        private string attributes5;
        [JsonProperty(PropertyName = "attributes_5_selection")]
        public string Attributes5
        {
            get => !string.IsNullOrWhiteSpace(attributes5) ? attributes5 : "";
            set
            {
                attributes5 = value;
            }
        }

        private string attributes6;
        [JsonProperty(PropertyName = "attributes_6_selection")]
        public string Attributes6
        {
            get => !string.IsNullOrWhiteSpace(attributes6) ? attributes6 : "";
            set
            {
                attributes6 = value;
            }
        }

        private string items;
        [JsonProperty(PropertyName = "items_selection")]
        public string Items
        {
            // A value with any non-whitespace character passes through unchanged, so the getter
            // does no trimming: " A" stays " A".
            get => !string.IsNullOrWhiteSpace(items) ? items : "";
            set
            {
                items = value;
            }
        }

        private string stores;
        [JsonProperty(PropertyName = "stores_selection")]
        public string Stores
        {
            get => !string.IsNullOrWhiteSpace(stores) ? stores : "";
            set
            {
                stores = value;
            }
        }
    }
}
