// Stand-ins for the ABP packages not served here.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using AutoMapper;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Options;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Authorization;
using Volo.Abp.AutoMapper;
using Volo.Abp.Collections;
using Volo.Abp.DependencyInjection;
using Volo.Abp.Domain.Entities;
using Volo.Abp.Domain.Entities.Events.Distributed;
using Volo.Abp.Domain.Repositories;
using Volo.Abp.EventBus.Distributed;
using Volo.Abp.Modularity;

namespace Volo.Abp.Domain.Entities
{
    public abstract class Entity<TKey>
    {
        /// <summary>
        /// Id has a public setter here, which InsertAsync relies on; in ABP it is protected.
        /// </summary>
        public TKey Id { get; set; } = default!;
    }
}

namespace Volo.Abp.Domain.Entities.Events.Distributed
{
    public class AbpDistributedEntityEventOptions
    {
        public TypeList AutoEventSelectors { get; } = new();
        public EtoMappingDictionary EtoMappings { get; } = new();
    }

    public class EtoMappingDictionary : Dictionary<Type, Type>
    {
        public void Add<TEntity, TEntityEto>() => this[typeof(TEntity)] = typeof(TEntityEto);
    }

    public record EntityCreatedEto<TEntityEto>(TEntityEto Entity);
    public record EntityUpdatedEto<TEntityEto>(TEntityEto Entity);
    public record EntityDeletedEto<TEntityEto>(TEntityEto Entity);
}

namespace Volo.Abp.EventBus.Distributed
{
    public interface IDistributedEventHandler<in TEvent>
    {
        Task HandleEventAsync(TEvent eventData);
    }
}

namespace Volo.Abp.Domain.Repositories
{
    public class AsyncQueryableExecuter
    {
        public Task<List<T>> ToListAsync<T>(IQueryable<T> queryable) => Task.FromResult(queryable.ToList());
    }

    public interface IRepository<TEntity, TKey>
    {
        IServiceProvider ServiceProvider { get; }
        AsyncQueryableExecuter AsyncExecuter => new();
        Task<IQueryable<TEntity>> GetQueryableAsync();
        Task<List<TEntity>> GetListAsync();
        Task<TEntity> GetAsync(TKey id);
        Task<TEntity> InsertAsync(TEntity entity);
        Task<TEntity> UpdateAsync(TEntity entity);
        Task DeleteAsync(TKey id);
    }

    public abstract class MemoryDbRepository<TEntity, TKey>(IServiceProvider serviceProvider) : IRepository<TEntity, TKey>, ISingletonDependency
        where TEntity : Entity<TKey>
    {
        private readonly List<TEntity> _entities = new();
        public IServiceProvider ServiceProvider => serviceProvider;

        public Task<IQueryable<TEntity>> GetQueryableAsync() => Task.FromResult(_entities.AsQueryable());
        public Task<List<TEntity>> GetListAsync() => Task.FromResult(_entities.ToList());
        /// <summary>
        /// A missing id throws InvalidOperationException from Single here, whereas ABP throws
        /// EntityNotFoundException.
        /// </summary>
        public Task<TEntity> GetAsync(TKey id) => Task.FromResult(_entities.Single(e => e.Id!.Equals(id)));

        public async Task<TEntity> InsertAsync(TEntity entity)
        {
            entity.Id = Equals(entity.Id, default(TKey)) ? (TKey)(object)Guid.NewGuid() : entity.Id;
            _entities.Add(entity);
            await PublishAsync(typeof(EntityCreatedEto<>), entity);
            return entity;
        }

        /// <summary>
        /// Only publishes the event; the stored object is not replaced, so an update shows only
        /// because callers changed that same instance, unlike ABP's memory repository, which stores
        /// the entity passed in.
        /// </summary>
        public async Task<TEntity> UpdateAsync(TEntity entity)
        {
            await PublishAsync(typeof(EntityUpdatedEto<>), entity);
            return entity;
        }

        public async Task DeleteAsync(TKey id)
        {
            // An unknown id throws here, while ABP's DeleteAsync by id returns without doing
            // anything.
            var entity = await GetAsync(id);
            _entities.Remove(entity);
            await PublishAsync(typeof(EntityDeletedEto<>), entity);
        }

        private async Task PublishAsync(Type eventType, TEntity entity)
        {
            var options = serviceProvider.GetRequiredService<IOptions<AbpDistributedEntityEventOptions>>().Value;
            if (!options.AutoEventSelectors.Contains(typeof(TEntity)) || !options.EtoMappings.TryGetValue(typeof(TEntity), out var etoType))
            {
                return;
            }
            var eto = serviceProvider.GetRequiredService<IMapper>().Map(entity, typeof(TEntity), etoType);
            var eventData = Activator.CreateInstance(eventType.MakeGenericType(etoType), eto)!;
            var handlerType = typeof(IDistributedEventHandler<>).MakeGenericType(eventData.GetType());
            // Handlers are resolved from the container and awaited one by one right away, with
            // none of the distributed event bus or unit-of-work completion that ABP publishes
            // through.
            foreach (var handler in serviceProvider.GetServices(handlerType))
            {
                await (Task)handlerType.GetMethod("HandleEventAsync")!.Invoke(handler, [eventData])!;
            }
        }
    }
}

namespace Volo.Abp.Authorization
{
    public class AbpAuthorizationException(string message) : Exception(message);

    public class PermissionChecker : ISingletonDependency
    {
        public HashSet<string> Granted { get; } = new();
    }
}

namespace Volo.Abp.AutoMapper
{
    public class AbpAutoMapperModule : AbpModule;

    public class AbpAutoMapperOptions
    {
        public List<Assembly> Assemblies { get; } = new();
        public bool Validate { get; set; }

        public void AddMaps<TModule>(bool validate = false)
        {
            Assemblies.Add(typeof(TModule).Assembly);
            // One validating call switches validation on for every mapping here; ABP validates
            // only the profiles of that module's assembly.
            Validate |= validate;
        }
    }
}

namespace Microsoft.Extensions.DependencyInjection
{
    public static class AbpAutoMapperServiceCollectionExtensions
    {
        /// <summary>
        /// TContext is ignored and one shared IMapper is registered, where ABP registers an
        /// IObjectMapper for that context.
        /// </summary>
        public static IServiceCollection AddAutoMapperObjectMapper<TContext>(this IServiceCollection services) =>
            services.AddSingleton(provider =>
            {
                var options = provider.GetRequiredService<IOptions<AbpAutoMapperOptions>>().Value;
                var configuration = new MapperConfiguration(expression => expression.AddMaps(options.Assemblies));
                if (options.Validate)
                {
                    configuration.AssertConfigurationIsValid();
                }
                return configuration.CreateMapper();
            });
    }
}

namespace Volo.Abp.Application
{
    public class AbpDddApplicationModule : AbpModule;
}

namespace Volo.Abp.Application.Dtos
{
    public class EntityDto<TKey>
    {
        public TKey Id { get; set; } = default!;
    }

    public class PagedAndSortedResultRequestDto
    {
        public string? Sorting { get; set; }
        public int SkipCount { get; set; }
        public int MaxResultCount { get; set; } = 10;
    }

    public class ListResultDto<T>(IReadOnlyList<T> items)
    {
        public IReadOnlyList<T> Items { get; } = items;
    }

    public class PagedResultDto<T>(long totalCount, IReadOnlyList<T> items) : ListResultDto<T>(items)
    {
        public long TotalCount { get; } = totalCount;
    }
}

namespace Volo.Abp.Application.Services
{
    public interface IReadOnlyAppService<TEntityDto, TKey, TGetListInput>
    {
        Task<TEntityDto> GetAsync(TKey id);
        Task<PagedResultDto<TEntityDto>> GetListAsync(TGetListInput input);
    }

    public interface ICrudAppService<TEntityDto, TKey, TGetListInput, TCreateInput, TUpdateInput> : IReadOnlyAppService<TEntityDto, TKey, TGetListInput>
    {
        Task<TEntityDto> CreateAsync(TCreateInput input);
        Task<TEntityDto> UpdateAsync(TKey id, TUpdateInput input);
        Task DeleteAsync(TKey id);
    }

    public abstract class ApplicationService : ITransientDependency
    {
        public IServiceProvider ServiceProvider { get; set; } = null!;
        protected Type? LocalizationResource { get; set; }
        protected Type? ObjectMapperContext { get; set; }
        protected IMapper ObjectMapper => ServiceProvider.GetRequiredService<IMapper>();

        protected Task CheckPolicyAsync(string? policyName) =>
            string.IsNullOrEmpty(policyName) || ServiceProvider.GetRequiredService<PermissionChecker>().Granted.Contains(policyName)
                ? Task.CompletedTask
                : throw new AbpAuthorizationException($"{policyName} is not granted");
    }

    public abstract class ReadOnlyAppService<TEntity, TEntityDto, TKey, TGetListInput> : ApplicationService, IReadOnlyAppService<TEntityDto, TKey, TGetListInput>
        where TGetListInput : PagedAndSortedResultRequestDto
    {
        protected IRepository<TEntity, TKey> Repository { get; }
        protected virtual string? GetPolicyName { get; set; }
        protected virtual string? GetListPolicyName { get; set; }

        protected ReadOnlyAppService(IRepository<TEntity, TKey> repository)
        {
            Repository = repository;
            // ServiceProvider is taken from the repository here; ABP injects it into the service
            // itself.
            ServiceProvider = repository.ServiceProvider;
        }

        public virtual async Task<TEntityDto> GetAsync(TKey id)
        {
            await CheckPolicyAsync(GetPolicyName);
            return ObjectMapper.Map<TEntityDto>(await Repository.GetAsync(id));
        }

        public virtual async Task<PagedResultDto<TEntityDto>> GetListAsync(TGetListInput input)
        {
            await CheckGetListPolicyAsync();
            var query = await CreateFilteredQueryAsync(input);
            var totalCount = query.Count();
            query = query.OrderByIf<TEntity, IQueryable<TEntity>>(!string.IsNullOrWhiteSpace(input.Sorting), input.Sorting!).PageBy(input.SkipCount, input.MaxResultCount);
            return new PagedResultDto<TEntityDto>(totalCount, await MapToGetListOutputDtosAsync(query.ToList()));
        }

        protected virtual Task CheckGetListPolicyAsync() => CheckPolicyAsync(GetListPolicyName);

        protected virtual Task<IQueryable<TEntity>> CreateFilteredQueryAsync(TGetListInput input) => Repository.GetQueryableAsync();

        protected virtual Task<List<TEntityDto>> MapToGetListOutputDtosAsync(List<TEntity> entities) =>
            Task.FromResult(ObjectMapper.Map<List<TEntityDto>>(entities));
    }

    public abstract class CrudAppService<TEntity, TEntityDto, TKey, TGetListInput, TCreateInput, TUpdateInput>(IRepository<TEntity, TKey> repository)
        : ReadOnlyAppService<TEntity, TEntityDto, TKey, TGetListInput>(repository), ICrudAppService<TEntityDto, TKey, TGetListInput, TCreateInput, TUpdateInput>
        where TGetListInput : PagedAndSortedResultRequestDto
    {
        protected virtual string? CreatePolicyName { get; set; }
        protected virtual string? UpdatePolicyName { get; set; }
        protected virtual string? DeletePolicyName { get; set; }

        public virtual async Task<TEntityDto> CreateAsync(TCreateInput input)
        {
            await CheckPolicyAsync(CreatePolicyName);
            return ObjectMapper.Map<TEntityDto>(await Repository.InsertAsync(ObjectMapper.Map<TEntity>(input)));
        }

        public virtual async Task<TEntityDto> UpdateAsync(TKey id, TUpdateInput input)
        {
            await CheckPolicyAsync(UpdatePolicyName);
            var entity = ObjectMapper.Map(input, await Repository.GetAsync(id));
            return ObjectMapper.Map<TEntityDto>(await Repository.UpdateAsync(entity));
        }

        public virtual async Task DeleteAsync(TKey id)
        {
            await CheckPolicyAsync(DeletePolicyName);
            await Repository.DeleteAsync(id);
        }
    }
}
