/*
 * Admin shapes for plans: the detail, the paged list filter and row, the create/update bodies, and
 * responses that carry only an id.
 */
using System.ComponentModel.DataAnnotations;
using QuaviNia.XTime.Enum;
using Volo.Abp.Application.Dtos;

namespace QuaviNia.XTime.MCN.Plan.Admin.Dtos;

public class PlansDto
{
    public Guid Id { get; set; }

    public Guid PlanAlbumId { get; set; }

    public string Name { get; set; }

    public int Sort { get; set; }

    public Status Status { get; set; }

    public DateTime CreationTime { get; set; }
}

/// <summary>
/// Adds optional parent album, name and status filters to the base paging.
/// </summary>
public class PlansPageRequestDto : PagedResultRequestDto
{
    public Guid? PlanAlbumId { get; set; }

    public string Name { get; set; }

    public Status? Status { get; set; }
}

public class PlansPageResponseDto
{
    public Guid Id { get; set; }

    public Guid PlanAlbumId { get; set; }

    public string Name { get; set; }

    public int Sort { get; set; }

    public Status Status { get; set; }

    public int ItemCount { get; set; }
}

/// <summary>
/// Create adds the parent album id to the update body. Update therefore cannot move a plan to
/// another album.
/// </summary>
public class PlansCreateDto : PlansUpdateDto
{
    public Guid PlanAlbumId { get; set; }
}

public class PlansUpdateDto
{
    [Required]
    public string Name { get; set; }

    public int Sort { get; set; }
}

public class PlansCreateResponseDto
{
    public Guid Id { get; set; }
}

public class PlansUpdateResponseDto
{
    public Guid Id { get; set; }
}

public class PlansDeleteResponseDto
{
    public Guid Id { get; set; }
}
