/*
 * Admin shapes for plan items: the detail, the paged list filter and row, the create/update
 * bodies, and responses that carry only an id.
 */
using System.ComponentModel.DataAnnotations;
using QuaviNia.XTime.Enum;
using Volo.Abp.Application.Dtos;

namespace QuaviNia.XTime.MCN.Plan.Admin.Dtos;

public class PlanItemsDto
{
    public Guid Id { get; set; }

    public Guid PlanId { get; set; }

    public string Name { get; set; }

    public string Content { get; set; }

    public int Sort { get; set; }

    public Status Status { get; set; }

    public DateTime CreationTime { get; set; }
}

public class PlanItemsPageRequestDto : PagedResultRequestDto
{
    /// <summary>
    /// The filters are nullable or reference types, so a request may leave any of them out.
    /// </summary>
    public Guid? PlanId { get; set; }

    public string Name { get; set; }

    public Status? Status { get; set; }
}

public class PlanItemsPageResponseDto
{
    public Guid Id { get; set; }

    public Guid PlanId { get; set; }

    public string Name { get; set; }

    public int Sort { get; set; }

    public Status Status { get; set; }

    public bool HasExam { get; set; }
}

/// <summary>
/// Create extends Update by the parent PlanId and inherits the required Name. This is the reverse
/// of the album DTOs, where Update extends Create.
/// </summary>
public class PlanItemsCreateDto : PlanItemsUpdateDto
{
    public Guid PlanId { get; set; }
}

/// <summary>
/// Update has no PlanId, so an item cannot be moved to another plan through it.
/// </summary>
public class PlanItemsUpdateDto
{
    [Required]
    public string Name { get; set; }

    public string Content { get; set; }

    public int Sort { get; set; }
}

public class PlanItemsCreateResponseDto
{
    public Guid Id { get; set; }
}

public class PlanItemsUpdateResponseDto
{
    public Guid Id { get; set; }
}

public class PlanItemsDeleteResponseDto
{
    public Guid Id { get; set; }
}
