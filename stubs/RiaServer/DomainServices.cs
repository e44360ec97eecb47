// Stand-in for the RIA Services server libraries (System.ServiceModel.DomainServices.Server, .Hosting and
// .EntityFramework): the members the web project calls, and an HTTP module that answers
// <Namespace-With-Dashes>.svc/<Operation> with DataContractSerializer XML: GET runs the query method of that name,
// POST SubmitChanges runs each change through the service's Insert, Update and Delete methods and saves once.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Objects;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.ServiceModel.DomainServices.Hosting;
using System.Web;
using System.Web.Compilation;

namespace System.ServiceModel.DomainServices.Server
{
    public enum DomainOperation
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
        public DomainOperation Operation { get; set; }

        [DataMember]
        public object Entity { get; set; }

        [DataMember]
        public object OriginalEntity { get; set; }
    }

    public sealed class ChangeSet
    {
        public ChangeSet(IEnumerable<ChangeSetEntry> changeSetEntries)
        {
            this.ChangeSetEntries = changeSetEntries;
        }

        public IEnumerable<ChangeSetEntry> ChangeSetEntries { get; private set; }

        public TEntity GetOriginal<TEntity>(TEntity clientEntity) where TEntity : class
        {
            return (TEntity)this.ChangeSetEntries.Single(e => e.Entity == clientEntity).OriginalEntity;
        }
    }

    public abstract class DomainService : IDisposable
    {
        protected ChangeSet ChangeSet { get; private set; }

        /// <summary>
        /// The public, parameterless methods of the service that return entities, by name.
        /// </summary>
        internal IDictionary<string, MethodInfo> Queries
        {
            // Only public parameterless methods returning a generic sequence count as queries
            // here. The library also accepts query methods that take parameters, and methods
            // marked with its Query attribute.
            get
            {
                return this.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)
                    .Where(m => m.GetParameters().Length == 0 && m.ReturnType.IsGenericType && typeof(IEnumerable).IsAssignableFrom(m.ReturnType))
                    .ToDictionary(m => m.Name);
            }
        }

        /// <summary>
        /// Runs each entry through the method named after its operation and entity type, then persists.
        /// </summary>
        public virtual bool Submit(ChangeSet changeSet)
        {
            // Only the exact name Insert, Update or Delete followed by the type name is matched,
            // and a missing method throws. The library also recognises other conventional prefixes
            // and attributes, and reports errors on the entries instead.
            this.ChangeSet = changeSet;
            foreach (ChangeSetEntry entry in changeSet.ChangeSetEntries)
            {
                Type type = entry.Entity.GetType();
                MethodInfo method = this.GetType().GetMethod(entry.Operation + type.Name, new[] { type });
                if (method == null)
                {
                    throw new InvalidOperationException(entry.Operation + " is not allowed for " + type.Name + ".");
                }
                method.Invoke(this, new[] { entry.Entity });
            }
            return this.PersistChangeSet();
        }

        protected virtual bool PersistChangeSet()
        {
            return true;
        }

        public virtual void Dispose()
        {
        }
    }
}

namespace System.ServiceModel.DomainServices.EntityFramework
{
    using System.ServiceModel.DomainServices.Server;

    public abstract class LinqToEntitiesDomainService<TContext> : DomainService where TContext : ObjectContext, new()
    {
        private TContext objectContext;

        protected TContext ObjectContext
        {
            get
            {
                return this.objectContext ?? (this.objectContext = new TContext());
            }
        }

        protected override bool PersistChangeSet()
        {
            this.ObjectContext.SaveChanges();
            return true;
        }

        public override void Dispose()
        {
            if (this.objectContext != null)
            {
                this.objectContext.Dispose();
            }
        }
    }

    public static class ObjectContextExtensions
    {
        /// <summary>
        /// Attaches the entity as it came from the client and marks it modified, so all its values are saved.
        /// </summary>
        public static void AttachAsModified<T>(this ObjectSet<T> objectSet, T current, T original) where T : class
        {
            // The original argument is ignored, so every member is marked modified. The library
            // uses the original entity to work out which values changed.
            objectSet.Attach(current);
            objectSet.Context.ObjectStateManager.ChangeObjectState(current, EntityState.Modified);
        }
    }
}

namespace System.ServiceModel.DomainServices.Hosting
{
    using System.ServiceModel.DomainServices.Server;

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class EnableClientAccessAttribute : Attribute
    {
    }

    public sealed class DomainServiceHttpModule : IHttpModule
    {
        public void Init(HttpApplication context)
        {
            context.BeginRequest += (sender, e) => Handle(((HttpApplication)sender).Context);
        }

        public void Dispose()
        {
        }

        private static void Handle(HttpContext context)
        {
            string path = context.Request.Path;
            int svc = path.IndexOf(".svc/", StringComparison.OrdinalIgnoreCase);
            if (svc < 0)
            {
                return;
            }
            string name = path.Substring(0, svc);
            name = name.Substring(name.LastIndexOf('/') + 1).Replace('-', '.');
            string operation = path.Substring(svc + 5);
            try
            {
                Type type = BuildManager.GetReferencedAssemblies().Cast<Assembly>().Select(a => a.GetType(name))
                    .FirstOrDefault(t => t != null && t.IsDefined(typeof(EnableClientAccessAttribute), false));
                if (type == null)
                {
                    throw new InvalidOperationException("There is no domain service " + name + ".");
                }
                using (DomainService service = (DomainService)Activator.CreateInstance(type))
                {
                    IDictionary<string, MethodInfo> queries = service.Queries;
                    Type[] entityTypes = queries.Values.Select(m => m.ReturnType.GetGenericArguments()[0]).ToArray();
                    object result;
                    Type resultType;
                    MethodInfo query;
                    if (operation == "SubmitChanges" && context.Request.HttpMethod == "POST")
                    {
                        DataContractSerializer reader = new DataContractSerializer(typeof(ChangeSetEntry[]), entityTypes);
                        ChangeSetEntry[] entries = (ChangeSetEntry[])reader.ReadObject(context.Request.InputStream);
                        service.Submit(new ChangeSet(entries));
                        result = entries;
                        resultType = typeof(ChangeSetEntry[]);
                    }
                    else if (queries.TryGetValue(operation, out query) && context.Request.HttpMethod == "GET")
                    {
                        Type entityType = query.ReturnType.GetGenericArguments()[0];
                        result = typeof(Enumerable).GetMethod("ToArray").MakeGenericMethod(entityType).Invoke(null, new[] { query.Invoke(service, null) });
                        resultType = entityType.MakeArrayType();
                    }
                    else
                    {
                        throw new InvalidOperationException("The domain service " + name + " has no operation " + context.Request.HttpMethod + " " + operation + ".");
                    }
                    MemoryStream body = new MemoryStream();
                    new DataContractSerializer(resultType, entityTypes).WriteObject(body, result);
                    context.Response.ContentType = "application/xml";
                    context.Response.BinaryWrite(body.ToArray());
                }
            }
            catch (Exception exception)
            {
                while (exception.InnerException != null)
                {
                    exception = exception.InnerException;
                }
                context.Response.StatusCode = 500;
                context.Response.ContentType = "text/plain";
                context.Response.Write(exception.Message);
            }
            context.ApplicationInstance.CompleteRequest();
        }
    }
}
