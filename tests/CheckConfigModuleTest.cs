/*
 * Runs the program on templates.json and asserts the exact error lines it logs for a sample
 * containing broken skills, in the order they are logged.
 */
using Xunit;

namespace xmds_battle_server.Tests
{
    public class CheckConfigModuleTest
    {
        [Fact]
        public void SampleLogsEachBrokenSkillOnce()
        {
            var output = new StringWriter();
            // This is set before Main runs because the stub logger writes each Error message to
            // Console.Out.
            Console.SetOut(output);
            Program.Main(new[] { "templates.json" });
            // RemoveEmptyEntries drops the empty piece after the final newline.
            Assert.Equal(new[]
            {
                "技能：1-NotLaunchBody, 配置了不存在的法术：999",
                "A技能：2-OutOfRange, 的法术：11， 范围异常！",
                "B技能：2-OutOfRange, 的法术：12， 范围异常！",
                "B技能：2-OutOfRange, 的法术：14， 范围异常！",
                "技能：2-OutOfRange, 配置了不存在的法术：995",
            }, output.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries));
        }
    }
}
