/*
 * Sends a sign-in request to the login endpoint and reshapes the response. LoginAsync sets the
 * base URL, posts the DTO through the shared IHttpClient, then copies the inner container's fields
 * into a new ObjectContainer.
 */
using Evvotra.Tools.CLI.Helpers.Authorization.DTOs;
using Evvotra.Tools.CLI.Helpers.Base;
using Evvotra.Tools.CLI.Interfaces;
using PRINETOR.Infrastructure.Services.Abstractions.Interfaces;
using PRINETOR.Infrastructure.Services.Abstractions.Model;
using PRINETOR.Infrastructure.Services.Abstractions.Model.DTOs;

namespace Evvotra.Tools.CLI.Helpers.Authorization;

public class AuthorizationHelper : BaseHelper, IAuthorizationHelper
{
    private const string urlAuthorizationLogin = "https://api.admin.service.example/api/v4/authorization/login";

    public AuthorizationHelper(IHttpClient httpClient) : base(httpClient)
    {
    }

    public async Task<ObjectContainer<ExtendedTokenUserDto>> LoginAsync(IRequestDto dto, CancellationToken cancellationToken)
    {
        SetBaseUrl(urlAuthorizationLogin);

        // The as cast turns any IRequestDto that is not a SignInDto into null before it is posted.
        var result = await HttpClient.PostAsync<DTOs.Request.SignInDto, ObjectContainer<ExtendedTokenUserDto>>(
            dto as DTOs.Request.SignInDto, cancellationToken
        ).ConfigureAwait(false);

        // A null result or Model yields a container whose four fields are all null, rather than an
        // exception.
        return new ObjectContainer<ExtendedTokenUserDto>
        {
            Data = result?.Model?.Data,
            Details = result?.Model?.Details,
            Status = result?.Model?.Status,
            Message = result?.Model?.Message
        };
    }
}
