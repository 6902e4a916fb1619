// Legacy HTTP command ids, passed to MHttpInfo.SendGameHttpInfo's short parameter.
public static class EnumHttpCmd
{
	public const short eGet_Notice_Login = MProtocal.NoticeLogin;
}
