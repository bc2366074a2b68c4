/*
 * Gives an assembly's file as a FileInfo, and the part of its full name before the first comma.
 */
namespace PRINETOR.Domain.Core.Extensions;

public static class AssemblyExtensions
{
    public static FileInfo FileInfo(this System.Reflection.Assembly assembly) => new(assembly.Location);

    public static string? GetShortName(this System.Reflection.Assembly assembly) => assembly.FullName?.Split(",").First();
}
