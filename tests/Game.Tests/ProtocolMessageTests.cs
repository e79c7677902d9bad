using System.IO;
using ProtoBuf;
using Xunit;

public class ProtocolMessageTests
{
    // Handlers test a reply's result against different names of the success value
    // (GENERAL_SUCCESS, Succeed, SUCCESSED ...); each must decode from the one wire value.
    [Fact]
    public void SuccessUnderEveryNameDecodesFromTheWire()
    {
        var sent = new c2g.S_GuildWar_SaveTeam.data { ret = core.ProtoEnum.GeneralErrorResult.GENERAL_SUCCESS };
        var stream = new MemoryStream();
        Serializer.Serialize(stream, sent);
        stream.Position = 0;
        var read = Serializer.Deserialize<c2g.S_GuildWar_SaveTeam.data>(stream);
        Assert.Equal(core.ProtoEnum.GeneralErrorResult.Succeed, read.ret);
        Assert.Equal(core.ProtoEnum.GeneralErrorResult.Successed, read.ret);

        var failed = new c2g.S_GuildWar_SaveTeam.data { ret = core.ProtoEnum.GeneralErrorResult.LOW_VIP_LEVEL };
        stream = new MemoryStream();
        Serializer.Serialize(stream, failed);
        stream.Position = 0;
        Assert.NotEqual(core.ProtoEnum.GeneralErrorResult.Succeed, Serializer.Deserialize<c2g.S_GuildWar_SaveTeam.data>(stream).ret);
    }
}
