/*
 * Tests the recommendation library both through host commands, whose output lists the items
 * returned for an access point, and directly. The direct tests build an FPRecommendationEngine
 * whose posts go to a handler instead of the network. They also parse source and recommendation
 * XML to see which entries are dropped and which values default.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Xml.Linq;
using Intuit.FenriVex.RecommendationsLib;
using Intuit.FenriVex.RecommendationsLib.Consumer;
using Xunit;

namespace Tests.Recommendations
{
    public class RecommendationsTests
    {
        [Fact]
        public void AccessPointLoadsWhatTheServiceOffersForItsParameters()
        {
            // Access point 21 yields two items, the first with score 0.9 and takeover set.
            string output = HostRunner.Run("recommendations", "21");
            Assert.Contains("access point 21: Succeeded, 2 recommendation(s)", output);
            Assert.Contains("1. bank-feeds [Bank Feeds] score 0.9, takeover", output);
            Assert.Contains("2. reports-pack", output);
        }

        [Fact]
        public void AsyncLoadOfAnotherAccessPointRaisesTheEventWithItsItems()
        {
            // With --async the load runs in the background and the items are printed when its
            // completion event arrives.
            string output = HostRunner.Run("recommendations", "35", "--async");
            Assert.Contains("access point 35: Succeeded, 1 recommendation(s)", output);
            Assert.Contains("1. payments [Payments]", output);
        }

        [Fact]
        public void ClickPostsFeedbackWithTheRequestParametersToTheItemsUrl()
        {
            string output = HostRunner.Run("recommendations-click", "21", "1", "Topic=Payroll");
            // Clicking item 1 of access point 21 posts that request's parameters plus
            // Edition=Premier to the item's feedback path.
            Assert.Contains("service got feedback: POST /feedback/payroll-setup Topic=Payroll&Edition=Premier", output);
        }

        [Fact]
        public void ClickPostsTheParametersOfTheRequestThatGaveTheItemNotOfALaterOne()
        {
            var feedback = new List<string>();
            var engine = new FPRecommendationEngine("http://localhost/{0}", TimeSpan.FromSeconds(5));
            // Records each post as "uri content" and pulses the monitor to wake the waiting test;
            // every post gets the same one-item reply.
            engine.SetPostToServiceHandler((uri, timeout, content) =>
            {
                lock (feedback)
                {
                    feedback.Add(uri + " " + content);
                    Monitor.Pulse(feedback);
                }
                return "<recommendations><recommendation><id>a</id><action>x</action><content>c</content><url>http://localhost/feedback</url></recommendation></recommendations>";
            });
            IList<Recommendation> first, later;
            // Two loads of the same access point with different Topic values; the item from the
            // first list must keep the first request's parameters.
            engine.GetRecommendations("21", new Dictionary<string, string> { { "Topic", "Payroll" } }, out first);
            engine.GetRecommendations("21", new Dictionary<string, string> { { "Topic", "Banking" } }, out later);
            // Holding the lock while clicking makes the handler, which also locks, wait until
            // Monitor.Wait releases it, so its pulse cannot come before the wait starts.
            lock (feedback)
            {
                first[0].OnClick();
                Assert.True(Monitor.Wait(feedback, 5000));
            }
            // Entries 0 and 1 are the two loads, so entry 2 is the click's post, which must carry
            // Topic=Payroll and not Banking.
            Assert.Equal("http://localhost/feedback Topic=Payroll", feedback[2]);
        }

        [Fact]
        public void UnknownAccessPointLeavesNoRecommendations()
        {
            // An unknown access point reports InvalidProviderStatus and an empty list.
            Assert.Contains("access point 99: InvalidProviderStatus, 0 recommendation(s)", HostRunner.Run("recommendations", "99"));
        }

        [Fact]
        public void ParameterWithoutSourceIsDroppedAndTheOthersKept()
        {
            var source = RecommendationSource.FromXElement(XElement.Parse(
                "<RecommendationSource Id='1' Name='FingerPrints'><Context Id='1.1'/><Parameter Name='Topic'/><Parameter Name='Edition' Source='resource.properties'/></RecommendationSource>"));
            // Topic has no Source attribute, so only Edition remains in ParameterIdentifiers.
            Assert.Equal("Edition", Assert.Single(source.ParameterIdentifiers).Name);
        }

        [Fact]
        public void RecommendationWithABadUrlIsDroppedAndBadNumbersDefault()
        {
            // The first entry's url does not parse, so that entry is dropped; the second has no
            // url and stays, with "high" and "yes" falling back to 0 and false.
            var items = FPRecommendation.FromXml(
                "<recommendations><recommendation><id>a</id><action>x</action><content>c</content><url>not a url</url></recommendation>" +
                "<recommendation><id>b</id><action>y</action><content>d</content><score>high</score><takeover>yes</takeover></recommendation></recommendations>");
            var item = Assert.Single(items);
            Assert.Equal("b", item.Id);
            Assert.Equal(0f, item.Score);
            Assert.False(item.Takeover);
        }
    }
}
