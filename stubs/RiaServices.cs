// Stand-in for the WCF RIA Services client library, and for WebGetAttribute.
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace System.ServiceModel.Web {
    public sealed class WebGetAttribute : Attribute {
    }
}

namespace System.ServiceModel.DomainServices.Client.ApplicationServices {
    public abstract class WebContextBase {
        private static WebContextBase current;

        protected WebContextBase() {
            current = this;
        }

        public static WebContextBase Current {
            get {
                return current ?? throw new InvalidOperationException("No WebContext has been made.");
            }
        }
    }
}

namespace System.ServiceModel.DomainServices.Client {
    public abstract class DomainClient {
    }

    public class WebDomainClient<TContract> : DomainClient where TContract : class {
        public WebDomainClient(Uri serviceUri) {
            this.ServiceUri = serviceUri;
        }

        public Uri ServiceUri { get; }
    }

    public abstract class DomainContext {
        private EntityContainer entityContainer;

        protected DomainContext(DomainClient domainClient) {
            this.DomainClient = domainClient;
        }

        public DomainClient DomainClient { get; }

        public EntityContainer EntityContainer {
            get {
                return this.entityContainer ?? (this.entityContainer = this.CreateEntityContainer());
            }
        }

        protected abstract EntityContainer CreateEntityContainer();

        protected void ValidateMethod(string methodName, IDictionary<string, object> parameters) {
            if (!this.GetType().GetMethods().Any(m => m.Name == methodName)) {
                throw new MissingMethodException(this.GetType().Name, methodName);
            }
        }

        protected EntityQuery<TEntity> CreateQuery<TEntity>(string queryName, IDictionary<string, object> parameters, bool hasSideEffects, bool isComposable) where TEntity : Entity {
            // The parameters, hasSideEffects and isComposable arguments are dropped here; the real
            // EntityQuery exposes them as Parameters, HasSideEffects and IsComposable.
            return new EntityQuery<TEntity>(this, queryName);
        }
    }

    public sealed class EntityQuery<TEntity> where TEntity : Entity {
        internal EntityQuery(DomainContext domainContext, string queryName) {
            this.DomainContext = domainContext;
            this.QueryName = queryName;
        }

        public DomainContext DomainContext { get; }
        public string QueryName { get; }
    }

    public enum EntitySetOperations {
        None
    }

    public abstract class EntityContainer {
        private readonly Dictionary<Type, object> entitySets = new Dictionary<Type, object>();

        protected void CreateEntitySet<TEntity>(EntitySetOperations supportedOperations) where TEntity : Entity {
            this.entitySets[typeof(TEntity)] = new EntitySet<TEntity>(supportedOperations);
        }

        public EntitySet<TEntity> GetEntitySet<TEntity>() where TEntity : Entity {
            return (EntitySet<TEntity>)this.entitySets[typeof(TEntity)];
        }
    }

    public sealed class EntitySet<TEntity> : IEnumerable<TEntity> where TEntity : Entity {
        /// <summary>
        /// Nothing adds to this list, so every EntitySet in this stub stays empty, unlike the real
        /// one, which loads and Add fill.
        /// </summary>
        private readonly List<TEntity> entities = new List<TEntity>();

        internal EntitySet(EntitySetOperations supportedOperations) {
            this.SupportedOperations = supportedOperations;
        }

        public EntitySetOperations SupportedOperations { get; }

        public IEnumerator<TEntity> GetEnumerator() {
            return this.entities.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator() {
            return this.GetEnumerator();
        }
    }

    public abstract class Entity : INotifyPropertyChanged, INotifyPropertyChanging {
        public event PropertyChangedEventHandler PropertyChanged;
        public event PropertyChangingEventHandler PropertyChanging;

        protected void RaisePropertyChanged(string propertyName) {
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        protected void RaiseDataMemberChanging(string propertyName) {
            this.PropertyChanging?.Invoke(this, new PropertyChangingEventArgs(propertyName));
        }

        /// <summary>
        /// This stub only raises PropertyChanged; the real Entity also records the change in its
        /// change tracking.
        /// </summary>
        protected void RaiseDataMemberChanged(string propertyName) {
            this.RaisePropertyChanged(propertyName);
        }

        protected void ValidateProperty(string propertyName, object value) {
            Validator.ValidateProperty(value, new ValidationContext(this) { MemberName = propertyName });
        }

        public virtual object GetIdentity() {
            return null;
        }
    }

    public sealed record EntityKey(object Value1, object Value2) {
        public static EntityKey Create(object value1, object value2) {
            return new EntityKey(value1, value2);
        }
    }

    public sealed class RoundtripOriginalAttribute : Attribute {
    }

    public class DomainServiceFault {
    }

    public class QueryResult<T> {
    }
}
