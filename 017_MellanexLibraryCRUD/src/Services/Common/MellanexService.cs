/*
 * A generic base for create, read, update and delete services over one Entity Framework Core
 * table. Reads project entities into response DTOs through the ToDto expression. Writes map a
 * request DTO onto an entity with AutoMapper. Every call returns a MellanexResultDto that carries
 * an HTTP status and the result. Write operations run a fixed chain of overridable validation and
 * before/after hooks around a single SaveChangesAsync, so subclasses inject rules at named points
 * instead of rewriting the flow. Read, update and delete all work through the subclass's Table
 * set.
 */
using AutoMapper;
using System.Diagnostics.CodeAnalysis;
using System.Linq.Expressions;
using System.Net;
using Microsoft.AspNetCore.OData.Query;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.Extensions.Localization;
using Mellanex.Library.DTO.Common;
using Mellanex.Library.Domain.Entities.Common;
using Mellanex.Library.Localization;


namespace Mellanex.Library.CRUD.Services.Common
{
    /// <summary>
    /// Subclasses supply the table, add-validation, the delete action and the DTO projection; every
    /// other step has a default that does nothing or passes.
    /// </summary>
    public abstract class MellanexService<TContext, TEntity, TReqDto, TResDto> : MellanexBaseService<TContext>
            where TContext : DbContext
            where TEntity : MellanexBaseEntity, IMellanexEntity
            where TReqDto : MellanexDto
            where TResDto : MellanexDto
    {
        /// <summary>
        /// Used by reads, UpdateAsync and the entity queries; AddAsync instead adds through
        /// _context.Set&lt;TEntity&gt;().
        /// </summary>
        protected abstract DbSet<TEntity> Table { get; }
        /// <summary>
        /// Reports a failure by changing status rather than by throwing; AddAsync checks IsSuccess
        /// right after this call and stops before creating an entity.
        /// </summary>
        protected abstract Task AddValidAsync(MellanexResultDto<TResDto> status, TReqDto dto);
        /// <summary>
        /// The ref lets an override swap in a different instance, and the later hooks in
        /// RemoveAsync receive whatever entity this leaves behind.
        /// </summary>
        protected abstract void Delete(ref TEntity entity);
        /// <summary>
        /// The same expression is translated to SQL in queries and, after a save, compiled and run
        /// in memory on the tracked entity.
        /// </summary>
        protected abstract Expression<Func<TEntity, TResDto>> ToDto();

        protected MellanexService(TContext context, IStringLocalizer<MellanexResource> localizer) : base(context, localizer)
        {
        }

        // The localizer comes from the application's services that the context was built with.
        protected MellanexService(TContext context) : this(context, context.GetService<IStringLocalizer<MellanexResource>>()) { }

        /// <summary>
        /// Returning false stops RemoveAsync; an override can also return true and still mark
        /// status as failed, which RemoveAsync checks separately.
        /// </summary>
        protected virtual Task<bool> DeleteValid(MellanexResultDto status, TEntity entity)
        {
            return Task.FromResult(TransactionEntityValid(status, entity));
        }

        protected virtual Task<bool> UpdateValid(MellanexResultDto<TResDto> status, TEntity entity, TReqDto dto)
        {
            return Task.FromResult(TransactionEntityValid(status, entity));
        }

        private bool TransactionEntityValid(MellanexResultDto status, TEntity entity)
        {
            // A non-null entity passes without touching status; a null one sets NotFound and the
            // method returns whatever IsSuccess is after that Set call.
            return entity != null || status.Set(HttpStatusCode.NotFound, _localizer["RecordNotFound"]).IsSuccess;
        }

        /// <summary>
        /// Dto-level check run before mapping in UpdateAsync and just before the save in AddAsync;
        /// failure is signalled through status.
        /// </summary>
        protected virtual void SaveChangeValid(MellanexResultDto<TResDto> status, TReqDto dto)
        {
        }

        /// <summary>
        /// Entity-level check run only by UpdateAsync, after the dto has been mapped onto the
        /// loaded entity.
        /// </summary>
        protected virtual void SaveChangeValid(MellanexResultDto<TResDto> status, TEntity entity)
        {
        }

        /// <summary>
        /// Called by AddAsync after mapping and before the entity is added to the context, so
        /// values set here are part of the insert.
        /// </summary>
        protected virtual Task AddOtherPropertyAsync(TEntity entity)
        {
            return Task.FromResult<object>(null);
        }

        /// <summary>
        /// Shared by add, update and delete; it runs after the commit and before the
        /// operation-specific after-hook.
        /// </summary>
        protected virtual void SaveChangeAfter(TEntity entity)
        {
        }
        protected virtual Task InsertAfterAsync(TEntity entity, TReqDto dto)
        {
            return Task.FromResult<object>(null);
        }

        protected virtual Task InsertBeforeAsync(TEntity entity, TReqDto dto)
        {
            return Task.FromResult<object>(null);
        }

        protected virtual Task UpdateBeforeAsync(TEntity entity, TReqDto dto)
        {
            return Task.FromResult<object>(null);
        }

        protected virtual Task UpdateAfterAsync(TEntity entity, TReqDto dto)
        {
            return Task.FromResult<object>(null);
        }

        protected virtual Task DeleteBeforeAsync(TEntity entity)
        {
            return Task.FromResult<object>(null);
        }
        protected virtual Task DeleteAfterAsync(TEntity entity)
        {
            return Task.FromResult<object>(null);
        }

        /// <summary>
        /// The default needs TEntity to have a public parameterless constructor; override it to
        /// build the entity from the dto.
        /// </summary>
        protected virtual TEntity NewEntity(TReqDto dto)
        {
            return Activator.CreateInstance<TEntity>();
        }

        protected virtual Task ToEntityAsync(ref TEntity entity, TReqDto dto)
        {
            // A new configuration and mapper are built on every call, and the map copies the dto's
            // members onto the existing instance.
            var config = new MapperConfiguration(cfg => cfg.CreateMap<TReqDto, TEntity>());

            var mapper = config.CreateMapper();
            mapper.Map(dto, entity);

            return Task.CompletedTask;
        }

        protected async Task CommitAsync()
        {
            // SaveChangesAsync saves every pending change the shared context tracks, not only the
            // entity of the current call.
            await _context.SaveChangesAsync();
        }

        public async Task<MellanexResultDto<IEnumerable<TResDto>>> GetWhereAsync(
                                                                Expression<Func<TEntity, bool>> expression)
        {
            MellanexResultDto<IEnumerable<TResDto>> Status = new();

            Status.Result = await Table.Where(expression).Select(ToDto()).ToListAsync();

            // An empty list is still returned as Result; only the status changes to NoContent.
            if (Status.Result.Any() == false)
                Status.Set(HttpStatusCode.NoContent);

            return Status;
        }

        public async Task<MellanexResultDto<IEnumerable<TResDto>>> GetWhereAsync(IQueryable<TEntity> query)
        {
            MellanexResultDto<IEnumerable<TResDto>> Status = new();

            Status.Result = await query.Select(ToDto()).ToListAsync();

            if (Status.Result.Any() == false)
                Status.Set(HttpStatusCode.NoContent);

            return Status;
        }

        public async Task<MellanexResultDto<TResDto>> GetFirstAsync(
                                        Expression<Func<TEntity, bool>> expression)
        {
            MellanexResultDto<TResDto> Status = new();

            Status.Result = await Table.Where(expression)
                                       .Select(ToDto())
                                       .FirstOrDefaultAsync();

            // A missing row gives a null Result with NoContent, not NotFound.
            if (Status.Result == null)
                Status.Set(HttpStatusCode.NoContent);

            return Status;
        }

        public async Task<MellanexResultDto<TResDto>> GetFirstAsync(IQueryable<TEntity> query)
        {
            MellanexResultDto<TResDto> Status = new();

            Status.Result = await query.Select(ToDto()).FirstOrDefaultAsync();

            if (Status.Result == null) Status.Set(HttpStatusCode.NoContent);

            return Status;
        }

        /// <summary>
        /// Only RemoveAsync uses this; UpdateAsync queries Table directly, so an override here does
        /// not change how updates find their row.
        /// </summary>
        protected virtual async Task<TEntity> GetEntityByIdAsync(Guid id)
        {
            return await Table.FirstOrDefaultAsync(k => k.Id == id);
        }

        /// <summary>
        /// Unlike the OData query, this applies no RowIsActive or RowIsDeleted filter.
        /// </summary>
        public IQueryable<TResDto> GetQueryable() { return Table.Select(ToDto()); }

        public IQueryable<TEntity> GetEntityQueryable() { return Table.AsQueryable(); }

        /// <summary>
        /// Vraća OData IQueryable sa automatski primjenjenim filterima, sortiranjem, paginacijom itd.
        /// </summary>
        /// <param name="queryOptions">OData opcije iz kontrolera</param>
        /// <returns>IQueryable sa primijenjenim OData opcijama</returns>
        protected virtual IQueryable<TResDto> GetODataQueryable(ODataQueryOptions<TResDto> queryOptions)
        {
            // Najprije dohvaćamo DbSet iz konteksta
            var baseQuery = Table
                .Where(e => e.RowIsActive && !e.RowIsDeleted)
                .Select(ToDto()); // Konvertujemo u DTO prije primjene OData opcija

            // Primjena OData opcija (filter, sort, skip, top)
            var settings = new ODataQuerySettings();

            // $select and $expand are not applied here, since they reshape the rows into a
            // non-generic IQueryable; filter, sort and paging are still applied.
            var odataQuery = queryOptions.ApplyTo(baseQuery, settings,
                AllowedQueryOptions.Select | AllowedQueryOptions.Expand) as IQueryable<TResDto>;

            // Ako OData aplikacija vraća null, koristi base query
            return odataQuery ?? baseQuery;
        }

        /// <summary>
        /// Varijacija koja omogućava prilagođen osnovni upit prije OData primjene política
        /// </summary>
        protected virtual IQueryable<TResDto> GetODataQueryable(ODataQueryOptions<TResDto> queryOptions, IQueryable<TEntity> baseQuery)
        {
            // Konvertujemo u DTO tip
            var dtoQuery = baseQuery.Select(ToDto());

            // Primjena OData opcija (filter, sort, skip, top)
            var settings = new ODataQuerySettings();

            // Same rule as the other overload: $select and $expand are left out so the result
            // stays IQueryable<TResDto> with filter, sort and paging applied.
            var odataQuery = queryOptions.ApplyTo(dtoQuery, settings,
                AllowedQueryOptions.Select | AllowedQueryOptions.Expand) as IQueryable<TResDto>;

            // Ako OData aplikacija vraća null, koristi base query
            return odataQuery ?? dtoQuery;
        }

        /// <summary>
        /// The whole OData-shaped query is materialised in one list; an empty page reports
        /// NoContent.
        /// </summary>
        public async Task<MellanexResultDto<IEnumerable<TResDto>>> GetODataResultAsync(ODataQueryOptions<TResDto> queryOptions)
        {
            var query = GetODataQueryable(queryOptions);
            MellanexResultDto<IEnumerable<TResDto>> status = new();
            status.Result = await query.ToListAsync();

            if (status.Result.Any() == false)
            {
                status.Set(HttpStatusCode.NoContent);
            }

            return status;
        }

        public async Task<MellanexResultDto<IEnumerable<TResDto>>> GetODataResultAsync(ODataQueryOptions<TResDto> queryOptions, IQueryable<TEntity> baseQuery)
        {
            var query = GetODataQueryable(queryOptions, baseQuery);
            MellanexResultDto<IEnumerable<TResDto>> status = new();
            status.Result = await query.ToListAsync();

            if (status.Result.Any() == false)
            {
                status.Set(HttpStatusCode.NoContent);
            }

            return status;
        }

        public async Task<MellanexResultDto<TResDto>> AddAsync(TReqDto dto)
        {
            var status = new MellanexResultDto<TResDto>();

            // A null dto is rejected with BadRequest before any hook runs.
            if (dto == null)
                return status.Set(HttpStatusCode.BadRequest, _localizer["MustHaveAValue", nameof(dto)]);

            await AddValidAsync(status, dto);

            if (status.IsSuccess == false)
                return status;

            var entity = NewEntity(dto);
            await ToEntityAsync(ref entity, dto);

            await AddOtherPropertyAsync(entity);

            // Only marks the entity for insert; nothing reaches the database until CommitAsync.
            await _context.Set<TEntity>().AddAsync(entity);

            // A failure here returns before InsertBeforeAsync and CommitAsync, so this call saves
            // nothing.
            SaveChangeValid(status, dto);

            if (status.IsSuccess == false)
                return status;

            await InsertBeforeAsync(entity, dto);
            await CommitAsync();
            SaveChangeAfter(entity);
            await InsertAfterAsync(entity, dto);

            try
            {
                // Compiles ToDto and applies it in memory, so navigation properties that were
                // never loaded can raise NullReferenceException.
                status.Result = ToDto()?.Compile()?.Invoke(entity);
            }
            catch (NullReferenceException)
            {
                status.Result = null;
                // Only this fallback path sets Created explicitly, leaving Result null; a
                // successful projection keeps the status as set earlier.
                status.Set(HttpStatusCode.Created);
            }

            return status;
        }

        public async Task<MellanexResultDto<TResDto>> UpdateAsync(Guid id, [NotNull] TReqDto dto)
        {
            MellanexResultDto<TResDto> status = new();

            if (dto == null)
                return status.Set(HttpStatusCode.BadRequest, _localizer["MustHaveAValue", nameof(dto)]);

            // The entity is loaded tracked, so the mapping below changes the instance the context
            // will save.
            var entity = await Table.FirstOrDefaultAsync(f => f.Id == id);

            if (entity == null)
                return status.Set(HttpStatusCode.NotFound, _localizer["RecordNotFound", id]);

            // The entity is already known to be non-null here, so the default UpdateValid passes
            // and only an override can stop the update.
            if (await UpdateValid(status, entity, dto) == false)
                return status;

            SaveChangeValid(status, dto);

            if (status.IsSuccess == false)
                return status;

            // The dto is mapped only after the dto-level check passes; the entity-level check that
            // follows sees the values after mapping.
            await ToEntityAsync(ref entity, dto);

            SaveChangeValid(status, entity);

            if (status.IsSuccess == false)
                return status;

            // Marks the whole entity as modified, so every mapped column is written, not only the
            // ones that changed.
            Table.Update(entity);

            await UpdateBeforeAsync(entity, dto);
            await CommitAsync();
            SaveChangeAfter(entity);
            await UpdateAfterAsync(entity, dto);

            try
            {
                status.Result = ToDto()?.Compile()?.Invoke(entity);
            }
            catch (NullReferenceException)
            {
                status.Result = null;
                // As in AddAsync, a failed in-memory projection leaves Result null and sets the
                // status to OK.
                status.Set(HttpStatusCode.OK);
            }

            return status;
        }

        public async Task<MellanexResultDto> RemoveAsync(Guid id)
        {
            MellanexResultDto status = new();

            var entity = await GetEntityByIdAsync(id);

            if (entity == null)
                return status.Set(HttpStatusCode.NotFound, _localizer["RecordNotFound", id]);

            if (await DeleteValid(status, entity) == false) return status;

            // Covers an override of DeleteValid that returns true but has set a failing status.
            if (status.IsSuccess == false) return status;

            // Whether the row is removed or only flagged is up to the subclass; the commit below
            // saves whichever change it makes.
            Delete(ref entity);

            await DeleteBeforeAsync(entity);
            await CommitAsync();
            SaveChangeAfter(entity);
            await DeleteAfterAsync(entity);

            // On success the status is returned as created, with no result value.
            return status;
        }
    }
}
