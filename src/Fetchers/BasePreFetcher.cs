namespace DomainModel.Fetchers
{
    /// <summary>
    /// Base class for prefetching entities. Method signatures try to follow LINQ
    /// signatures so you don't need to pollute method namings.
    /// NOTE: DO NOT perform stateful prefetching, you have no guarantees that your
    /// fetcher object instance will only use a specific entity manager. This is designed
    /// to be stateless. If you need to perform stateful work, make another object.
    /// NOTE: DO NOT perform merging or any other complex action in the prefetcher. You should
    /// hve atleast 2 prefetchers for both the source and the destination, then a separate
    /// object that performs the merger coming before/after the two prefetchers perform their action.
    /// </summary>
    public abstract class BasePreFetcher
    {
        /// <summary>
        /// Set at construction but replaceable through the property, so DoPreFetch should read
        /// EntityManager each time rather than cache it.
        /// </summary>
        private DomainModelEntityManager m_EntityManager;
        private bool m_Fetched; 

        /// <summary>
        /// Returns the entitymanager attached to this prefetcher.
        /// </summary>
        public DomainModelEntityManager EntityManager
        {
            get { return m_EntityManager; }
            set { m_EntityManager = value; }
        }

        public BasePreFetcher(DomainModelEntityManager entityManager)
        {
            m_EntityManager = entityManager;
        }
        /// <summary>
        /// Checks if it has fetched. This is to ensure we just fetch once.
        /// </summary>
        public void PreFetch()
        {
            // The flag is set only after DoPreFetch returns, so if it throws, the next PreFetch
            // call runs it again. There is no locking, so concurrent first calls can both run it.
            if(!m_Fetched)
            {
                DoPreFetch();
                // Never reset, including when EntityManager is replaced, so a second manager gets
                // no fetch from this instance.
                m_Fetched = true;
            }
        }

        /// <summary>
        /// Derived implementation of the work to be done to prefetch.
        /// </summary>
        protected abstract void DoPreFetch();
    }
}
