/*
 * Names three put kinds: create, update and forced update.
 */
namespace PRINETOR.Infrastructure.Services.Abstractions.Type;

public enum PutOperationType
{
    CreateEntity,
    UpdateEntity,
    ForceUpdateEntity
}
