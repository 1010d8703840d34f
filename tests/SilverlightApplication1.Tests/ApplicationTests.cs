/*
 * Checks the application end to end through the stubbed plug-in: three tests build an App, hand
 * Run a list of input actions, then read the grid's rows or the captured standard error through
 * MainPage's named elements, while the last two use the Order_Detail entity and
 * NorthwindDomainContext on their own.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.ServiceModel.DomainServices.Client;
using System.Windows;
using System.Windows.Controls;
using SilverlightApplication1.Web;
using Telerik.Windows.Controls;
using Xunit;

namespace SilverlightApplication1.Tests {
    public class ApplicationTests {
        /// <summary>
        /// Assumes startup set RootVisual to a MainPage; the result is lazy, so ItemsSource is read
        /// only when the caller enumerates it.
        /// </summary>
        private static IEnumerable<int> OrderIDs(App app) {
            RadGridView grid = (RadGridView)((MainPage)app.RootVisual).FindName("radGridView1");
            return grid.ItemsSource.Cast<Order_Detail>().Select(d => d.OrderID);
        }

        /// <summary>
        /// Single fails unless LayoutRoot holds exactly one RadButton among its direct children.
        /// </summary>
        private static void ClickInsert(App app) {
            ((Grid)((MainPage)app.RootVisual).FindName("LayoutRoot")).Children.OfType<RadButton>().Single().OnClick();
        }

        [Fact]
        public void StartShowsTwoOrderDetailsAndRegistersTheWebContext() {
            App app = new App();
            app.Run(new Action[0]);
            Assert.Equal(new[] { 1, 2 }, OrderIDs(app));
            Assert.Same(app.ApplicationLifetimeObjects.OfType<WebContext>().Single(), WebContext.Current);
        }

        [Fact]
        public void InsertPutsEachNewDetailOnTopAcrossLoadSizePages() {
            App app = new App();
            // Each click is its own Run step, so its queued dispatcher work finishes before the
            // next click; the expected 14 IDs are the two shown at startup plus one per click.
            app.Run(Enumerable.Repeat<Action>(() => ClickInsert(app), 12));
            Assert.Equal(Enumerable.Range(1, 13).Reverse().Append(2), OrderIDs(app));
        }

        [Fact]
        public void ErrorOnTheDispatcherIsHandledAndReportedToThePage() {
            // Standard error is captured because the report is expected there; the finally
            // restores it even if Run throws.
            TextWriter standardError = Console.Error;
            StringWriter error = new StringWriter();
            bool wentOn = false;
            Console.SetError(error);
            try {
                App app = new App();
                // The exception comes from the dispatcher queue, so Step's catch sees it; wentOn
                // becomes true only if the UnhandledException handler marks it Handled and Run
                // goes on to the second input.
                app.Run(new Action[] {
                    () => Deployment.Current.Dispatcher.BeginInvoke(() => throw new InvalidOperationException("lost order")),
                    () => wentOn = true
                });
            } finally {
                Console.SetError(standardError);
            }
            Assert.StartsWith("throw new Error(\"Unhandled Error in Silverlight Application lost order", error.ToString());
            Assert.True(wentOn);
        }

        [Fact]
        public void OrderDetailNotifiesRealChangesAndIsIdentifiedByItsKey() {
            Order_Detail detail = new Order_Detail { OrderID = 1, ProductID = 7 };
            List<string> changed = new List<string>();
            detail.PropertyChanged += (sender, e) => changed.Add(e.PropertyName);
            // The second, equal assignment must raise no PropertyChanged.
            detail.Quantity = 3;
            detail.Quantity = 3;
            Assert.Equal(new[] { "Quantity" }, changed);
            // Identity follows key order: (1, 7) matches (1, 7) but not (7, 1).
            Assert.Equal(detail.GetIdentity(), new Order_Detail { OrderID = 1, ProductID = 7 }.GetIdentity());
            Assert.NotEqual(detail.GetIdentity(), new Order_Detail { OrderID = 7, ProductID = 1 }.GetIdentity());
        }

        [Fact]
        public void DomainContextMakesTheOrderDetailsQueryForItsService() {
            NorthwindDomainContext context = new NorthwindDomainContext();
            Assert.Equal("SilverlightApplication1-Web-NorthwindDomainService.svc", ((WebDomainClient<NorthwindDomainContext.INorthwindDomainServiceContract>)context.DomainClient).ServiceUri.OriginalString);
            EntityQuery<Order_Detail> query = context.GetOrder_DetailsQuery();
            Assert.Same(context, query.DomainContext);
            Assert.Equal("GetOrder_Details", query.QueryName);
            Assert.Empty(context.Order_Details);
            Assert.Equal(EntitySetOperations.None, context.Order_Details.SupportedOperations);
        }
    }
}
