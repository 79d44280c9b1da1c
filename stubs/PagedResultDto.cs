// Stand-in for the paging DTOs of the ABP package Volo.Abp.Ddd.Application.Contracts, which NuGet does not serve here.
namespace Volo.Abp.Application.Dtos;

public class PagedResultDto<T>
{
    public long TotalCount { get; set; }

    public IReadOnlyList<T> Items { get; set; }

    public PagedResultDto()
    {
    }

    public PagedResultDto(long totalCount, IReadOnlyList<T> items)
    {
        TotalCount = totalCount;
        Items = items;
    }
}

public class PagedResultRequestDto
{
    public int SkipCount { get; set; } = 0;

    public int MaxResultCount { get; set; } = 10;
}
