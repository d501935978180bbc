using System;

namespace AIOffice_Database.AIOffice_Auth;

/// <summary>
/// 验证码表
/// </summary>
public class Captcha
{
    public Guid CaptchaId { get; set; }

    /// <summary>
    /// 验证码
    /// </summary>
    public string CaptchaCode { get; set; }

    public string Email { get; set; }

    /// <summary>
    /// 验证码用途（1：注册账户 2：登录 etc）
    /// </summary>
    public int ActionTypeId { get; set; }

    /// <summary>
    /// 验证码过期日期
    /// </summary>
    public DateTime ExpiredDatetime { get; set; }
}
