/*
 * Holds two cache lifetimes: an absolute one in hours and a sliding one in minutes.
 */
namespace PRINETOR.Domain.Core.Services.Cache.Models;

public class CacheConfiguration
{
    public int AbsoluteExpirationInHours { get; set; }
    public int SlidingExpirationInMinutes { get; set; }
}
