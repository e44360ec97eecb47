// Stand-in for the RIA Services client library (System.ServiceModel.DomainServices.Client, .ApplicationServices and
// RoundtripOriginalAttribute): the members the client calls and what loading, associations, validation and
// submitting need. WebDomainClient talks to the server stand-in's module: GET <service>/<Query> answers an array of
// entities, POST <service>/SubmitChanges takes and answers ChangeSetEntry[], both as DataContractSerializer XML.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Runtime.Serialization;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;

namespace System.ComponentModel.DataAnnotations
{
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class RoundtripOriginalAttribute : Attribute
    {
    }
}

namespace System.ServiceModel.DomainServices.Client.ApplicationServices
{
    public class WebContextBase
    {
        private static WebContextBase current;

        public WebContextBase()
        {
            current = this;
        }

        public static WebContextBase Current
        {
            get
            {
                if (current == null)
                {
                    throw new InvalidOperationException("There is no current WebContext.");
                }
                return current;
            }
        }
    }
}

namespace System.ServiceModel.DomainServices.Client
{
    public sealed class DomainServiceFault
    {
    }

    public sealed class QueryResult<T>
    {
    }

    public enum EntityState
    {
        Detached,
        Unmodified,
        Modified,
        New,
        Deleted
    }

    public enum EntitySetOperations
    {
        All
    }

    public enum EntityOperationType
    {
        Insert,
        Update,
        Delete
    }

    [DataContract(Namespace = "DomainServices")]
    public sealed class ChangeSetEntry
    {
        [DataMember]
        public int Id { get; set; }

        [DataMember]
        public EntityOperationType Operation { get; set; }

        [DataMember]
        public object Entity { get; set; }

        [DataMember]
        public object OriginalEntity { get; set; }
    }

    /// <summary>
    /// A client entity: its set, its state, a copy of it as it was before its first edit, and validation.
    /// </summary>
    [DataContract]
    public abstract class Entity : INotifyPropertyChanged
    {
        internal EntitySet EntitySet;
        internal EntityState State;
        internal Entity Original;

        public event PropertyChangedEventHandler PropertyChanged;

        public EntityState EntityState
        {
            get { return this.State; }
        }

        public abstract object GetIdentity();

        protected void RaisePropertyChanged(string propertyName)
        {
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        protected void RaiseDataMemberChanging(string propertyName)
        {
            if (this.State == EntityState.Unmodified)
            {
                this.Original = (Entity)this.MemberwiseClone();
                this.State = EntityState.Modified;
            }
        }

        protected void RaiseDataMemberChanged(string propertyName)
        {
            this.RaisePropertyChanged(propertyName);
        }

        /// <summary>
        /// Throws for a value that the member's [Required] or [StringLength] forbids, and for a change to a member
        /// marked [Editable(false)], which takes a value only while the entity is new when AllowInitialValue is set.
        /// </summary>
        protected void ValidateProperty(string propertyName, object value)
        {
            EditableAttribute editable = this.GetType().GetProperty(propertyName).GetCustomAttribute<EditableAttribute>();
            bool isNew = this.State == EntityState.Detached || this.State == EntityState.New;
            if (editable != null && !editable.AllowEdit && !(editable.AllowInitialValue && isNew))
            {
                throw new InvalidOperationException("The member '" + propertyName + "' is read only.");
            }
            Validator.ValidateProperty(value, new ValidationContext(this, null, null) { MemberName = propertyName });
        }

        internal IEnumerable<Entity> Related(Type type)
        {
            return this.EntitySet == null ? Enumerable.Empty<Entity>() : this.EntitySet.Container.GetEntitySet(type).Entities;
        }

        internal string KeyOf(string memberName)
        {
            AssociationAttribute association = this.GetType().GetProperty(memberName).GetCustomAttribute<AssociationAttribute>();
            return string.Join(",", association.ThisKeyMembers.Select(m => this.GetType().GetProperty(m).GetValue(this)));
        }
    }

    /// <summary>
    /// The entity at the other end of an association: the one that was set, while the key it was set with stands,
    /// else the first of the context's entities that passes the filter.
    /// </summary>
    public sealed class EntityRef<TEntity> where TEntity : Entity
    {
        private readonly Entity parent;
        private readonly string memberName;
        private readonly Func<TEntity, bool> filter;
        private string setWithKey;
        private TEntity entity;

        public EntityRef(Entity parent, string memberName, Func<TEntity, bool> filter)
        {
            this.parent = parent;
            this.memberName = memberName;
            this.filter = filter;
        }

        public TEntity Entity
        {
            get
            {
                if (this.setWithKey != null && this.setWithKey == this.parent.KeyOf(this.memberName))
                {
                    return this.entity;
                }
                this.setWithKey = null;
                return this.parent.Related(typeof(TEntity)).Cast<TEntity>().FirstOrDefault(this.filter);
            }
            set
            {
                this.entity = value;
                this.setWithKey = this.parent.KeyOf(this.memberName);
            }
        }
    }

    /// <summary>
    /// The entities at the many end of an association: those of the context that pass the filter, and those added
    /// here while the parent belongs to no context.
    /// </summary>
    public sealed class EntityCollection<TEntity> : IEnumerable<TEntity> where TEntity : Entity
    {
        private readonly Entity parent;
        private readonly Func<TEntity, bool> filter;
        private readonly Action<TEntity> attach;
        private readonly Action<TEntity> detach;
        private readonly List<TEntity> added = new List<TEntity>();

        public EntityCollection(Entity parent, string memberName, Func<TEntity, bool> filter, Action<TEntity> attach, Action<TEntity> detach)
        {
            this.parent = parent;
            this.filter = filter;
            this.attach = attach;
            this.detach = detach;
        }

        public void Add(TEntity entity)
        {
            this.attach(entity);
            if (this.parent.EntitySet != null && entity.EntitySet == null)
            {
                this.parent.EntitySet.Container.GetEntitySet(typeof(TEntity)).Add(entity);
            }
            else if (!this.added.Contains(entity))
            {
                this.added.Add(entity);
            }
        }

        public void Remove(TEntity entity)
        {
            this.detach(entity);
            this.added.Remove(entity);
        }

        public IEnumerator<TEntity> GetEnumerator()
        {
            return this.parent.Related(typeof(TEntity)).Cast<TEntity>().Union(this.added).Where(this.filter).ToList().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
    }

    public abstract class EntitySet : IEnumerable, INotifyCollectionChanged
    {
        internal readonly List<Entity> Entities = new List<Entity>();
        internal readonly List<Entity> Removed = new List<Entity>();
        internal EntityContainer Container;

        public event NotifyCollectionChangedEventHandler CollectionChanged;

        internal abstract Type EntityType { get; }

        /// <summary>
        /// This Add makes no checks. In the library, Add throws when the set was not created to
        /// allow adding, or when the entity already belongs to a set.
        /// </summary>
        public void Add(Entity entity)
        {
            entity.EntitySet = this;
            entity.State = EntityState.New;
            this.Attach(entity);
        }

        public void Remove(Entity entity)
        {
            this.Entities.Remove(entity);
            if (entity.State == EntityState.New)
            {
                entity.EntitySet = null;
                entity.State = EntityState.Detached;
            }
            else
            {
                entity.State = EntityState.Deleted;
                this.Removed.Add(entity);
            }
            this.CollectionChanged?.Invoke(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, entity));
        }

        internal void Attach(Entity entity)
        {
            entity.EntitySet = this;
            this.Entities.Add(entity);
            this.CollectionChanged?.Invoke(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, entity));
        }

        /// <summary>
        /// Adds the loaded entities that the set does not hold yet; for those it holds, it keeps its own.
        /// </summary>
        internal IEnumerable<Entity> Merge(IEnumerable<Entity> loaded)
        {
            List<Entity> merged = new List<Entity>();
            foreach (Entity entity in loaded)
            {
                Entity existing = this.Entities.FirstOrDefault(e => object.Equals(e.GetIdentity(), entity.GetIdentity()));
                if (existing == null)
                {
                    entity.State = EntityState.Unmodified;
                    this.Attach(entity);
                }
                merged.Add(existing ?? entity);
            }
            return merged;
        }

        public IEnumerator GetEnumerator()
        {
            return this.Entities.ToList().GetEnumerator();
        }
    }

    public sealed class EntitySet<TEntity> : EntitySet, IEnumerable<TEntity> where TEntity : Entity
    {
        internal override Type EntityType
        {
            get { return typeof(TEntity); }
        }

        public void Add(TEntity entity)
        {
            base.Add(entity);
        }

        public void Remove(TEntity entity)
        {
            base.Remove(entity);
        }

        IEnumerator<TEntity> IEnumerable<TEntity>.GetEnumerator()
        {
            return this.Entities.Cast<TEntity>().ToList().GetEnumerator();
        }
    }

    public abstract class EntityContainer
    {
        private readonly List<EntitySet> sets = new List<EntitySet>();

        internal IEnumerable<EntitySet> EntitySets
        {
            get { return this.sets; }
        }

        /// <summary>
        /// The operations argument is ignored, so every set accepts adds, edits and removes. In the
        /// library, a set only allows the operations it was created with, and any other operation
        /// throws NotSupportedException.
        /// </summary>
        protected void CreateEntitySet<TEntity>(EntitySetOperations operations) where TEntity : Entity
        {
            this.sets.Add(new EntitySet<TEntity> { Container = this });
        }

        public EntitySet<TEntity> GetEntitySet<TEntity>() where TEntity : Entity
        {
            return (EntitySet<TEntity>)this.GetEntitySet(typeof(TEntity));
        }

        public EntitySet GetEntitySet(Type entityType)
        {
            return this.sets.Single(s => s.EntityType == entityType);
        }
    }

    public sealed class EntityQuery<TEntity> where TEntity : Entity
    {
        internal EntityQuery(string queryName)
        {
            this.QueryName = queryName;
        }

        public string QueryName { get; private set; }
    }

    public abstract class OperationBase
    {
        private bool isErrorHandled;

        public event EventHandler Completed;

        public bool IsComplete { get; private set; }

        public Exception Error { get; private set; }

        public bool HasError
        {
            get { return this.Error != null; }
        }

        public void MarkErrorAsHandled()
        {
            this.isErrorHandled = true;
        }

        /// <summary>
        /// Raises Completed; an error that no handler marked handled is thrown, on the caller's thread.
        /// </summary>
        internal void Complete(Exception error)
        {
            this.Error = error;
            this.IsComplete = true;
            this.Completed?.Invoke(this, EventArgs.Empty);
            if (error != null && !this.isErrorHandled)
            {
                throw error;
            }
        }
    }

    public sealed class LoadOperation<TEntity> : OperationBase where TEntity : Entity
    {
        public IEnumerable<TEntity> Entities { get; internal set; }
    }

    public sealed class SubmitOperation : OperationBase
    {
    }

    public abstract class DomainClient
    {
        internal abstract object Invoke(string operation, Type resultType, object body, Type[] knownTypes);
    }

    public sealed class WebDomainClient<TContract> : DomainClient where TContract : class
    {
        private readonly Uri serviceUri;

        public WebDomainClient(Uri serviceUri)
        {
            this.serviceUri = serviceUri;
        }

        internal override object Invoke(string operation, Type resultType, object body, Type[] knownTypes)
        {
            // A relative service address is taken against the address the application came from.
            Uri service = this.serviceUri.IsAbsoluteUri ? this.serviceUri : new Uri(Application.Current.Host.Source, this.serviceUri);
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(service.AbsoluteUri + "/" + operation);
            DataContractSerializer serializer = new DataContractSerializer(resultType, knownTypes);
            if (body != null)
            {
                request.Method = "POST";
                request.ContentType = "application/xml";
                using (Stream stream = request.GetRequestStream())
                {
                    serializer.WriteObject(stream, body);
                }
            }
            try
            {
                using (WebResponse response = request.GetResponse())
                {
                    return serializer.ReadObject(response.GetResponseStream());
                }
            }
            catch (WebException exception) when (exception.Response != null)
            {
                throw new InvalidOperationException(new StreamReader(exception.Response.GetResponseStream()).ReadToEnd(), exception);
            }
        }
    }

    public abstract class DomainContext
    {
        private readonly DomainClient domainClient;
        private EntityContainer entityContainer;

        protected DomainContext(DomainClient domainClient)
        {
            this.domainClient = domainClient;
        }

        public EntityContainer EntityContainer
        {
            get { return this.entityContainer ?? (this.entityContainer = this.CreateEntityContainer()); }
        }

        protected abstract EntityContainer CreateEntityContainer();

        /// <summary>
        /// This stub's body is empty, so nothing is checked. The library validates the parameters
        /// against their validation attributes and throws a ValidationException for a value they
        /// forbid.
        /// </summary>
        protected void ValidateMethod(string methodName, IDictionary<string, object> parameters)
        {
        }

        /// <summary>
        /// The parameters, hasSideEffects and isComposable are dropped, so Load asks the server for
        /// the query by name alone. The library sends the query's parameters along with it.
        /// </summary>
        protected EntityQuery<TEntity> CreateQuery<TEntity>(string queryName, IDictionary<string, object> parameters, bool hasSideEffects, bool isComposable) where TEntity : Entity
        {
            return new EntityQuery<TEntity>(queryName);
        }

        private Type[] EntityTypes
        {
            get { return this.EntityContainer.EntitySets.Select(s => s.EntityType).ToArray(); }
        }

        /// <summary>
        /// Runs the operation away from the caller's thread and completes it back on the caller's
        /// SynchronizationContext (the dispatcher, under the host).
        /// </summary>
        private void Run(OperationBase operation, Func<object> call, Action<object> succeeded, string failure)
        {
            SynchronizationContext context = SynchronizationContext.Current ?? new SynchronizationContext();
            Task.Run(call).ContinueWith(task => context.Post(state =>
            {
                if (task.IsFaulted)
                {
                    Exception error = task.Exception.InnerException;
                    operation.Complete(new InvalidOperationException(failure + error.Message, error));
                    return;
                }
                succeeded(task.Result);
                operation.Complete(null);
            }, null));
        }

        public LoadOperation<TEntity> Load<TEntity>(EntityQuery<TEntity> query) where TEntity : Entity
        {
            LoadOperation<TEntity> operation = new LoadOperation<TEntity>();
            Type[] entityTypes = this.EntityTypes;
            this.Run(
                operation,
                () => this.domainClient.Invoke(query.QueryName, typeof(TEntity[]), null, entityTypes),
                result => operation.Entities = this.EntityContainer.GetEntitySet<TEntity>().Merge((TEntity[])result).Cast<TEntity>().ToList(),
                "Load operation failed for query '" + query.QueryName + "'. ");
            return operation;
        }

        /// <summary>
        /// Sends the new, edited and removed entities of all sets; the entities the server answers with are copied
        /// back into the client's, so keys the database generates arrive, and nothing is pending afterwards.
        /// </summary>
        public SubmitOperation SubmitChanges()
        {
            // The entities are sent without client-side validation. A second submit while one is
            // still running is not refused. The library validates the changed entities before
            // sending and throws InvalidOperationException if a submit is already in progress.
            SubmitOperation operation = new SubmitOperation();
            List<Entity> entities = new List<Entity>();
            List<ChangeSetEntry> entries = new List<ChangeSetEntry>();
            foreach (EntitySet set in this.EntityContainer.EntitySets)
            {
                foreach (Entity entity in set.Entities.Where(e => e.State == EntityState.New || e.State == EntityState.Modified).Concat(set.Removed))
                {
                    EntityOperationType type = entity.State == EntityState.New ? EntityOperationType.Insert
                        : entity.State == EntityState.Modified ? EntityOperationType.Update : EntityOperationType.Delete;
                    entries.Add(new ChangeSetEntry { Id = entries.Count, Operation = type, Entity = entity, OriginalEntity = entity.Original });
                    entities.Add(entity);
                }
            }
            Type[] entityTypes = this.EntityTypes;
            this.Run(
                operation,
                () => this.domainClient.Invoke("SubmitChanges", typeof(ChangeSetEntry[]), entries.ToArray(), entityTypes),
                result =>
                {
                    foreach (ChangeSetEntry entry in (ChangeSetEntry[])result)
                    {
                        Entity entity = entities[entry.Id];
                        foreach (PropertyInfo member in entity.GetType().GetProperties().Where(p => entity.State != EntityState.Deleted && p.IsDefined(typeof(DataMemberAttribute))))
                        {
                            member.SetValue(entity, member.GetValue(entry.Entity));
                        }
                        entity.State = entity.State == EntityState.Deleted ? EntityState.Detached : EntityState.Unmodified;
                        entity.Original = null;
                    }
                    foreach (EntitySet set in this.EntityContainer.EntitySets)
                    {
                        set.Removed.ForEach(e => e.EntitySet = null);
                        set.Removed.Clear();
                    }
                },
                "Submit operation failed. ");
            return operation;
        }
    }
}
