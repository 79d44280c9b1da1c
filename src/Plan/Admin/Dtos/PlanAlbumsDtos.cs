/*
 * Admin shapes for albums: the full detail, the paged list filter and row, the create/update body,
 * and responses that carry only an id.
 */
using System.ComponentModel.DataAnnotations;
using QuaviNia.XTime.Enum;
using Volo.Abp.Application.Dtos;

namespace QuaviNia.XTime.MCN.Plan.Admin.Dtos;

public class PlanAlbumsDto
{
    public Guid Id { get; set; }

    public string Name { get; set; }

    public string Description { get; set; }

    public int Grade { get; set; }

    public int Sort { get; set; }

    public Status Status { get; set; }

    public DateTime CreationTime { get; set; }
}

/// <summary>
/// Adds optional filters by name, grade and status to the SkipCount and MaxResultCount paging of
/// PagedResultRequestDto.
/// </summary>
public class PlanAlbumsPageRequestDto : PagedResultRequestDto
{
    public string Name { get; set; }

    public int? Grade { get; set; }

    public Status? Status { get; set; }
}

public class PlanAlbumsPageResponseDto
{
    public Guid Id { get; set; }

    public string Name { get; set; }

    public int Grade { get; set; }

    public int Sort { get; set; }

    public Status Status { get; set; }

    public int PlanCount { get; set; }

    public DateTime CreationTime { get; set; }
}

public class PlanAlbumsCreateDto
{
    [Required]
    public string Name { get; set; }

    public string Description { get; set; }

    public int Grade { get; set; }

    public int Sort { get; set; }
}

/// <summary>
/// Update takes the same body as create, so Name stays required on update.
/// </summary>
public class PlanAlbumsUpdateDto : PlanAlbumsCreateDto
{
}

public class PlanAlbumsCreateResponseDto
{
    public Guid Id { get; set; }
}

public class PlanAlbumsUpdateResponseDto
{
    public Guid Id { get; set; }
}

public class PlanAlbumsDeleteResponseDto
{
    public Guid Id { get; set; }
}
