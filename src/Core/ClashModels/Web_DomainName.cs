namespace Zalvirio.Clash.Core.ClashModels;

/// <summary>
/// 域名
/// </summary>
public class Web_DomainName
{
    public string DomainName { get; set; }
}
