/*
 * Runs one search request. _Run first passes the request through IndexLib.PreProcess and then
 * hands it to the server's search service, which the constructor looks up once.
 */
using PELDEBEX.Library.FormLibrary;
using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.ServerCluster.Search;
using PELDEBEX.Library.SearchIndex;

namespace PELDEBEX.Client.Reporting.Main
{
    public class SearchWorker : AsyncWorker<SearchRequest, SearchResponse>
    {
        private readonly ISearchService m_searcher;

        protected override SearchResponse _Run(SearchRequest param)
        {
            IndexLib.PreProcess(param);
            return m_searcher.Search(param);
        }

        public SearchWorker()
        {
            m_searcher = ServerProvider.Server.SearchService;
        }
    }
}
