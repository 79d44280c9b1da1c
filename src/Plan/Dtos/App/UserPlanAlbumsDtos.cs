/*
 * Learner paging of the caller's album assignments, with a name filter and per-album plan counts.
 */
using Volo.Abp.Application.Dtos;

namespace QuaviNia.XTime.MCN.Plan.Dtos.App;

public class UserPlanAlbumsPageRequestDto : PagedResultRequestDto
{
    /// <summary>
    /// Filters by the album's name.
    /// </summary>
    public string Name { get; set; }
}

public class UserPlanAlbumsPageResponseDto
{
    public Guid Id { get; set; }

    public Guid PlanAlbumId { get; set; }

    public string PlanAlbumName { get; set; }

    public int Grade { get; set; }

    public DateTime StartDate { get; set; }

    public int PlanCount { get; set; }

    /// <summary>
    /// Paired with PlanCount, this gives the progress through the assigned album.
    /// </summary>
    public int CompletedPlanCount { get; set; }
}
