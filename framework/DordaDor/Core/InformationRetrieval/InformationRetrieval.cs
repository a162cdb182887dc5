using System;

namespace DordaDor.Core.InformationRetrieval
{
    /// <summary>
    /// Language of the documents a full text search looks in.
    /// </summary>
    public enum DocumentLanguageTypes
    {
    }

    /// <summary>
    /// One document found by a full text search: its id, how well it matched and the passages
    /// that matched best.
    /// </summary>
    public class SearchResult
    {
        public Guid DocumentId { get; set; }

        public float Score { get; set; }

        public string BestFragments { get; set; }
    }
}
