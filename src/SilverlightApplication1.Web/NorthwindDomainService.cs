using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.DomainServices.Client;

namespace SilverlightApplication1.Web {
    /// <summary>
    /// Client proxy for the server domain service. Only Order_Details is exposed, and only through
    /// the one query below.
    /// </summary>
    public sealed class NorthwindDomainContext : DomainContext {
        
        /// <summary>
        /// Initializes a new instance of the <see cref="NorthwindDomainContext"/> class.
        /// </summary>
        public NorthwindDomainContext() : 
                this(new WebDomainClient<NorthwindDomainContext.INorthwindDomainServiceContract>(new System.Uri("SilverlightApplication1-Web-NorthwindDomainService.svc", System.UriKind.Relative))) {
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="NorthwindDomainContext"/> class with the specified service URI.
        /// </summary>
        /// <param name="serviceUri">The address of the domain service.</param>
        public NorthwindDomainContext(System.Uri serviceUri) : 
                this(new WebDomainClient<NorthwindDomainContext.INorthwindDomainServiceContract>(serviceUri)) {
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="NorthwindDomainContext"/> class with the specified <see cref="DomainClient"/>.
        /// </summary>
        /// <param name="domainClient">DomainClient instance to be used by the DomainContext</param>
        public NorthwindDomainContext(DomainClient domainClient) : 
                base(domainClient) {
        }
        
        /// <summary>
        /// Gets the set of <see cref="Order_Detail"/> entities that can be
        /// updated as a unit within this context.
        /// </summary>
        public EntitySet<Order_Detail> Order_Details {
            get {
                // Returns the set registered in the container constructor. Both places must name
                // the same entity type.
                return this.EntityContainer.GetEntitySet<Order_Detail>();
            }
        }
        
        /// <summary>
        /// Creates a new <see cref="EntityQuery{T}"/> based on the <c>GetOrder_Details</c> query method.
        /// </summary>
        public EntityQuery<Order_Detail> GetOrder_DetailsQuery() {
            // There are no parameters to check, so null is passed.
            this.ValidateMethod("GetOrder_DetailsQuery", null);
            // The name must match the server query method behind BeginGetOrder_Details. The query
            // is marked as having no side effects, which fits the WebGet on the contract. It is
            // composable, so callers can add Where, OrderBy or Take and have them run on the
            // server.
            return base.CreateQuery<Order_Detail>("GetOrder_Details", null, false, true);
        }
        
        /// <summary>
        /// Creates a new instance of the <see cref="EntityContainer"/> that will be used by the
        /// <see cref="DomainContext"/> to track sets of loaded entities related to <see cref="NorthwindDomainContext"/>.
        /// </summary>
        /// <returns>A new instance of <see cref="NorthwindDomainContextEntityContainer"/>.</returns>
        protected override EntityContainer CreateEntityContainer() {
            // The base class calls this to build the container that holds every loaded set.
            return new NorthwindDomainContextEntityContainer();
        }
        
        /// <summary>
        /// Defines the <see cref="EntityContainer"/> derived class to be used as the code generated representation
        /// of the <see cref="DomainContext"/>.
        /// </summary>
        internal sealed class NorthwindDomainContextEntityContainer : EntityContainer {
            
            /// <summary>
            /// Initializes a new instance of the <see cref="NorthwindDomainContextEntityContainer"/> class.
            /// </summary>
            public NorthwindDomainContextEntityContainer() {
                // With None, the set accepts no add, edit or remove, so SubmitChanges has nothing
                // to send for it. Allowing more would need matching operations on the server.
                this.CreateEntitySet<Order_Detail>(EntitySetOperations.None);
            }
        }
        
        /// <summary>
        /// Defines the client view of the service contract exposed by the server NorthwindDomainService
        /// This is used by the WebDomainClient wrapper to access the service methods on the server at runtime
        /// This interface definition is generated from the attributes on the server, they should not be modified here
        /// </summary>
        [ServiceContractAttribute()]
        public interface INorthwindDomainServiceContract {

            /// <summary>
            /// The Action and ReplyAction strings and the fault namespace must match the server
            /// contract exactly, or calls and faults will not be routed. The Begin/End pair forms
            /// the async pattern that WebDomainClient drives.
            /// </summary>
            [OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/NorthwindDomainService/GetOrder_Details", ReplyAction="http://tempuri.org/NorthwindDomainService/GetOrder_DetailsResponse")]
            [FaultContractAttribute(typeof(DomainServiceFault), Action="http://tempuri.org/NorthwindDomainService/GetOrder_DetailsDomainServiceFault", Name="DomainServiceFault", Namespace="DomainServices")]
            [System.ServiceModel.Web.WebGetAttribute()]
            System.IAsyncResult BeginGetOrder_Details(System.AsyncCallback callback, object asyncState);

            QueryResult<Order_Detail> EndGetOrder_Details(System.IAsyncResult result);
        }
    }
    
    /// <summary>
    /// This namespace must match the server type's data contract namespace, or members will not
    /// deserialize onto this class.
    /// </summary>
    [DataContract(Namespace="http://schemas.datacontract.org/2004/07/SilverlightApplication1.Web")]
    public sealed class Order_Detail : Entity {
        
        private float _discount;
        
        private int _orderID;
        
        private int _productID;
        
        private short _quantity;
        
        private decimal _unitPrice;
        
        /// <summary>
        /// Initializes a new instance of the <see cref="Order_Detail"/> class.
        /// </summary>
        public Order_Detail() {
        }
        
        /// <summary>
        /// Gets or sets the 'Discount' value.
        /// </summary>
        [DataMember()]
        public float Discount {
            get {
                return this._discount;
            }
            set {
                // The unchanged-value check skips events and validation. For a float, NaN != NaN,
                // so assigning NaN always runs the body.
                if ((this._discount != value)) {
                    // Changing is raised before the write so the entity can record prior state.
                    // Changed follows it, so bindings see only the final value.
                    this.RaiseDataMemberChanging("Discount");
                    // If validation throws, the field keeps its old value.
                    this.ValidateProperty("Discount", value);
                    this._discount = value;
                    this.RaiseDataMemberChanged("Discount");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the 'OrderID' value.
        /// </summary>
        [Key()]
        [Editable(false, AllowInitialValue=true)]
        [RoundtripOriginal()]
        [DataMember()]
        public int OrderID {
            get {
                return this._orderID;
            }
            set {
                if ((this._orderID != value)) {
                    // Key members raise only PropertyChanged and not the data-member events.
                    // Editable(false, AllowInitialValue=true) permits setting them only as an
                    // initial value.
                    this.ValidateProperty("OrderID", value);
                    this._orderID = value;
                    this.RaisePropertyChanged("OrderID");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the 'ProductID' value.
        /// </summary>
        [Key()]
        [Editable(false, AllowInitialValue=true)]
        [RoundtripOriginal()]
        [DataMember()]
        public int ProductID {
            get {
                return this._productID;
            }
            set {
                if ((this._productID != value)) {
                    this.ValidateProperty("ProductID", value);
                    this._productID = value;
                    this.RaisePropertyChanged("ProductID");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the 'Quantity' value.
        /// </summary>
        [DataMember()]
        public short Quantity {
            get {
                return this._quantity;
            }
            set {
                if ((this._quantity != value)) {
                    this.RaiseDataMemberChanging("Quantity");
                    this.ValidateProperty("Quantity", value);
                    this._quantity = value;
                    this.RaiseDataMemberChanged("Quantity");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the 'UnitPrice' value.
        /// </summary>
        [DataMember()]
        public decimal UnitPrice {
            get {
                return this._unitPrice;
            }
            set {
                if ((this._unitPrice != value)) {
                    this.RaiseDataMemberChanging("UnitPrice");
                    this.ValidateProperty("UnitPrice", value);
                    this._unitPrice = value;
                    this.RaiseDataMemberChanged("UnitPrice");
                }
            }
        }
        
        /// <summary>
        /// Computes the primary key value.
        /// </summary>
        /// <returns>The EntityKey that represents the primary key of the current Order_Detail instance.</returns>
        public override object GetIdentity() {
            // The key is composite and ordered as (OrderID, ProductID). Order 1 with product 2 and
            // order 2 with product 1 are distinct. Two instances with the same pair share one
            // identity in a set.
            return EntityKey.Create(this._orderID, this._productID);
        }
    }
}
