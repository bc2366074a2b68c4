/*
 * Extends ResultResponse with a typed error payload in ErrorModel.
 */
namespace PRINETOR.Infrastructure.Services.Abstractions.Model.DTOs;

public class ResultErrorResponse<TModel, TError> : ResultResponse<TModel>
{
    public TError? ErrorModel { get; set; }
}
