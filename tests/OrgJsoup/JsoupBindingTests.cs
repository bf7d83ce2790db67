/*
 * Exercises the .NET binding of jsoup against pages served by a loopback server: HTTP fetching
 * with headers, cookies and form data, error reporting, CSS evaluators, the collector and the
 * whitelist cleaner. The constructor registers two fixed pages on the shared server before each
 * test, and Fetch parses one of them. Tests in the "Java VM" collection run one after another
 * rather than in parallel.
 */
using Java.Util.Regex;
using Org.Jsoup;
using Org.Jsoup.Helper;
using Org.Jsoup.Nodes;
using Org.Jsoup.Safety;
using Org.Jsoup.Select;
using Xunit;

namespace Tests.OrgJsoup
{
    [Collection("Java VM")]
    public class JsoupBindingTests
    {
        readonly LoopbackServer server;

        public JsoupBindingTests(LoopbackServer server)
        {
            this.server = server;
            // The /tree page gives the evaluator tests one element of each shape: html as the
            // root, span as the only child of div, and two sibling li elements.
            server.Pages["/tree"] = "<html><body><p>one</p><div><span>x</span></div><ul><li>a</li><li>b</li></ul></body></html>";
            server.Pages["/unsafe"] = "<p>ok<script>bad()</script><a href='http://example.test/' onclick='e()'>link</a></p>";
        }

        Document Fetch(string path) => HttpConnection.Connect(server.Url + path).Get();

        [Fact]
        public void ScraperChainFetchesPageAndSelectsElement()
        {
            Document document = Jsoup.Connect(server.Url + "echo").Timeout(5000)
                .UserAgent("TestAgent/1.0").Referrer("http://referrer.test/").Get();

            // Get(2) is the third p of the echoed page, which the assertion expects to carry the
            // sent user agent under id agent.
            Assert.Equal("<p id=\"agent\">TestAgent/1.0</p>", document.Select("p").Get(2).ToString());
            Assert.Equal("http://referrer.test/", document.Select("#referrer").Get(0).Text());
        }

        [Fact]
        public void ConnectSendsCookieAndData()
        {
            Document document = HttpConnection.Connect(server.Url + "echo").Cookie("session", "abc").Data("q", "jsoup").Get();

            Assert.StartsWith("session=abc ?q=jsoup", document.Text());
        }

        [Fact]
        public void MissingPageThrowsJavaIOException()
        {
            // A 404 response comes back as the Java IOException type, not as a .NET exception.
            var error = Assert.Throws<Java.IO.IOException>(() => HttpConnection.Connect(server.Url + "missing").Get());

            Assert.StartsWith("HTTP error fetching URL. Status=404", error.Message);
        }

        [Fact]
        public void EachEvaluatorKindMatchesByItsRule()
        {
            Document document = Fetch("tree");
            Element Pick(string css) => document.Select(css).Get(0);
            Element html = Pick("html"), p = Pick("p"), div = Pick("div"), span = Pick("span"), li = Pick("li");
            // Each case pairs an evaluator with an element it must match and one it must not. For
            // Match, the div qualifies through its descendant text x. MatchesOwn looks only at an
            // element's own text, so span matches and div does not.
            var cases = new (Evaluator evaluator, Element matching, Element other)[]
            {
                (new Evaluator.Tag("span"), span, p),
                (new Evaluator.IsRoot(), html, p),
                (new Evaluator.IsOnlyChild(), span, li),
                (new Evaluator.IsOnlyOfType(), span, li),
                (new Evaluator.Match(Pattern.Compile("x")), div, p),
                (new Evaluator.MatchesOwn(Pattern.Compile("x")), span, div),
            };

            foreach (var (evaluator, matching, other) in cases)
            {
                Assert.True(evaluator.Matches(document, matching), evaluator.ToString());
                Assert.False(evaluator.Matches(document, other), evaluator.ToString());
            }
        }

        [Fact]
        public void CollectorCollectsMatchingElementsInDocumentOrder()
        {
            Document document = Fetch("tree");

            Assert.Equal("<li>a</li>\n<li>b</li>", Collector.Collect(new Evaluator.Tag("li"), document).ToString());
            // A selector with no match gives an empty collection, whose string form is empty.
            Assert.Equal("", Collector.Collect(new Evaluator.Tag("table"), document).ToString());
        }

        [Fact]
        public void CleanerRemovesWhatTheWhitelistDoesNotAllow()
        {
            Document document = Fetch("unsafe");
            var cleaner = new Cleaner(Whitelist.Basic());

            Document clean = cleaner.Clean(document);

            // The source page fails validation because of its script and onclick. The cleaned copy
            // passes, and Basic adds rel="nofollow" to the link it keeps.
            Assert.False(cleaner.IsValid(document));
            Assert.True(cleaner.IsValid(clean));
            Assert.Equal("", clean.Select("script").ToString());
            Assert.Equal("<a href=\"http://example.test/\" rel=\"nofollow\">link</a>", clean.Select("a").Get(0).ToString());
        }
    }
}
