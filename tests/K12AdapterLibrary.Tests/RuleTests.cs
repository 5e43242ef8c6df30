using K12AnswerAdapter;
using Xunit;

namespace K12AdapterLibrary.Tests
{
    public class RuleTests
    {
        [Fact]
        public void AnswerByteDecodesPerQuestionType()
        {
            Assert.Equal("A,C", AnalyzeCommond.AnalyzeAnswer(0xA0, 0));
            Assert.Equal("B,H", AnalyzeCommond.AnalyzeAnswer(0x41, 1));
            Assert.Equal(new[] { "Y", "N", "" }, new[] { AnalyzeCommond.AnalyzeAnswer(0x03, 2), AnalyzeCommond.AnalyzeAnswer(0x01, 2), AnalyzeCommond.AnalyzeAnswer(0x00, 2) });
            Assert.Equal(new[] { "4", "4.5", "Y", "N", "" }, new[] { AnalyzeCommond.AnalyzeAnswer(0x05, 3), AnalyzeCommond.AnalyzeAnswer(0x85, 3), AnalyzeCommond.AnalyzeAnswer(0x7F, 3), AnalyzeCommond.AnalyzeAnswer(0x7E, 3), AnalyzeCommond.AnalyzeAnswer(0x00, 3) });
            Assert.Empty(AnalyzeCommond.AnalyzeAnswer(new byte[] { 0x80, 0x40 }, new[] { 0 }));
        }
    }
}
