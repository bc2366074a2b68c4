/*
 * Renders a model to PDF and returns a string.
 */
using System.Threading.Tasks;

namespace PRINETOR.Domain.Core.Services
{
    public interface IPdfService<TModel>
    {
        Task<string> PrintToPdf(TModel model);
    }
}
