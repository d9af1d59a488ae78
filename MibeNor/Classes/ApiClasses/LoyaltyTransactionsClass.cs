/*
 * Maps a loyalty transactions response into a reported count and a list of transaction entries
 * that Newtonsoft fills by their wire names.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using Newtonsoft.Json;
using PropertyChanged;

namespace MibeNor.Classes.ApiClasses
{
    internal class LoyaltyTransactionsClass : NewApiResponse
    {
        /// <summary>
        /// Count is read from the server and not derived from the list, so the two may disagree.
        /// </summary>
        [JsonProperty(PropertyName = "count")]
        public int Count { get; set; }

        [JsonProperty(PropertyName = "transactions")]
        public List<LoyaltyTransaction> LoyaltyTransactions { get; set; }
    }

    /// <summary>
    /// Implements INotifyPropertyChanged by declaring the event itself, unlike Customer, which gets
    /// the interface from its Fody attribute.
    /// </summary>
    [SuppressMessage("ReSharper", "UnusedMember.Global")]
    internal class LoyaltyTransaction : INotifyPropertyChanged
    {
        [JsonProperty(PropertyName = "transaction_code_365")]
        public string Code { get; set; }

        [JsonProperty(PropertyName = "transaction_type")]
        public string Type { get; set; }

        [JsonProperty(PropertyName = "transaction_date")]
        public DateTime Date { get; set; }

        [JsonProperty(PropertyName = "points_received")]
        public decimal PointsReceived { get; set; }

        [JsonProperty(PropertyName = "comments")]
        public string Notes { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
