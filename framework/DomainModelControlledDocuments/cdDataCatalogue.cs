/*
 * Reads controlled documents by first loading the active rows (Status 0) into a list and then
 * joining, grouping or scanning them in memory. The latest-approved reader makes two queries,
 * documents first and then approved histories, and picks a history per document in memory. The
 * search scans every active document and every chosen field, querying the content row per document
 * when Content is searched, and scores by raw hit count. Every query goes through the
 * EntityManager given at construction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DordaDor.Core.InformationRetrieval;
using IdeaBlade.EntityModel;

namespace DomainModelControlledDocuments
{
    /// <summary>
    /// Reads the controlled documents: their views, their latest approved versions and a text search.
    /// </summary>
    public class cdDataCatalogue
    {
        /// <summary>
        /// Order matters: the fragment comes from the first field in this order that has a hit.
        /// Only these names can ever be searched.
        /// </summary>
        private static readonly string[] s_SearchFields = { "Title", "Activity", "FieldOfWork", "WorkArea", "Content" };
        /// <summary>
        /// Length in characters of a search fragment; it is shorter when the text ends sooner.
        /// </summary>
        private const int FragmentLength = 100;

        private EntityManager m_EntityManager;

        public cdDataCatalogue(EntityManager em)
        {
            m_EntityManager = em;
        }

        /// <summary>
        /// For each active document of the given owners, the view of its most recent (CreatedOn)
        /// approved version; documents without an approved version are left out.
        /// </summary>
        public IList<cdViewVersionControlHistory> GetLatestApprovedViewVersionControlHistoriesByOwnerIds(IList<Guid> ownerIds)
        {
            // Documents are loaded first so their ids can narrow the history query.
            var documents = m_EntityManager.GetQuery<cdDocument>()
                .Where(d => d.Status == 0 && ownerIds.Contains(d.OwnerEntityId))
                .ToList();
            var documentIds = documents.Select(d => d.InternalId).ToList();
            int approved = (int)cdDocument.DocumentStateTypes.Approved;
            var histories = m_EntityManager.GetQuery<cdVersionControlHistory>()
                .Where(h => h.State == approved && documentIds.Contains(h.cdDocumentId))
                .ToList();
            var results = new List<cdViewVersionControlHistory>();
            foreach (cdDocument document in documents)
            {
                // OrderByDescending is stable, so among approved histories with the same CreatedOn
                // the one loaded first wins.
                cdVersionControlHistory latest = histories.Where(h => h.cdDocumentId.Equals(document.InternalId))
                    .OrderByDescending(h => h.CreatedOn).FirstOrDefault();
                if (latest != null)
                {
                    results.Add(cdViewVersionControlHistory.Create(m_EntityManager, latest, document));
                }
            }
            return results;
        }

        public IList<cdViewDocument> GetViewDocumentsByDocumentIds(IList<Guid> documentIds)
        {
            return m_EntityManager.GetQuery<cdDocument>()
                .Where(d => d.Status == 0 && documentIds.Contains(d.InternalId))
                .ToList()
                .Select(d => cdViewDocument.Create(m_EntityManager, d))
                .ToList();
        }

        /// <summary>
        /// Finds the active documents whose fields (by name: Title, Activity, FieldOfWork, WorkArea and
        /// Content, the text of the current content; all of them when fields is null or empty) contain
        /// searchString, ignoring case. Score is the number of hits, BestFragments the text around the
        /// first hit; the best scores come first. language and permit do not narrow this search.
        /// </summary>
        public IList<SearchResult> SearchDocuments(string searchString, IList<string> fields, DocumentLanguageTypes language, bool permit)
        {
            var results = new List<SearchResult>();
            // Null, empty or blank input returns an empty list instead of matching everything.
            if (string.IsNullOrWhiteSpace(searchString))
            {
                return results;
            }
            string term = searchString.Trim();
            // Requested names are matched against the five known names, ignoring case. Unknown
            // names are dropped, so a list holding none of them searches nothing and returns no
            // results.
            var searched = (fields == null || fields.Count == 0) ? s_SearchFields : s_SearchFields.Where(f => fields.Contains(f, StringComparer.OrdinalIgnoreCase)).ToArray();

            foreach (cdDocument document in m_EntityManager.GetQuery<cdDocument>().Where(d => d.Status == 0).ToList())
            {
                int hits = 0;
                string fragment = null;
                foreach (string field in searched)
                {
                    // For Content this costs one query per document.
                    string text = GetFieldText(document, field);
                    int count = CountHits(text, term);
                    if (count > 0 && fragment == null)
                    {
                        fragment = GetFragment(text, term);
                    }
                    hits += count;
                }
                if (hits > 0)
                {
                    results.Add(new SearchResult { DocumentId = document.InternalId, Score = hits, BestFragments = fragment });
                }
            }
            // The sort is stable, so equal scores keep the order the query returned them in.
            return results.OrderByDescending(r => r.Score).ToList();
        }

        private string GetFieldText(cdDocument document, string field)
        {
            switch (field)
            {
                case "Title": return document.Title;
                case "Activity": return document.Activity;
                case "FieldOfWork": return document.FieldOfWork;
                case "WorkArea": return document.WorkArea;
                default:
                    // Reached only for "Content", since the searched names all come from
                    // s_SearchFields.
                    if (!document.cdDocumentContentId.HasValue) return null;
                    Guid contentId = document.cdDocumentContentId.Value;
                    cdDocumentContent content = m_EntityManager.GetQuery<cdDocumentContent>().Where(c => c.InternalId.Equals(contentId)).FirstOrDefault();
                    return (content == null || content.Content == null) ? null : Encoding.UTF8.GetString(content.Content);
            }
        }

        private static int CountHits(string text, string term)
        {
            int count = 0;
            if (string.IsNullOrEmpty(text)) return count;
            int index = text.IndexOf(term, StringComparison.OrdinalIgnoreCase);
            while (index >= 0)
            {
                count++;
                // The search resumes after the whole match, so hits never overlap: "aa" in "aaaa"
                // counts 2, not 3.
                index = text.IndexOf(term, index + term.Length, StringComparison.OrdinalIgnoreCase);
            }
            return count;
        }

        private static string GetFragment(string text, string term)
        {
            // Called only after a hit was counted, so index is never negative.
            int index = text.IndexOf(term, StringComparison.OrdinalIgnoreCase);
            // Centres the term in the fragment. A 10-character term found at 200 gives start 200 -
            // 45 = 155 and 100 characters, 155 to 254. Found at 20, the start clamps to 0. In a
            // 180-character text with the term found at 150, the start is 105 and the length is
            // cut to 75.
            int start = Math.Max(0, index - (FragmentLength - term.Length) / 2);
            int length = Math.Min(FragmentLength, text.Length - start);
            return text.Substring(start, length);
        }
    }
}
