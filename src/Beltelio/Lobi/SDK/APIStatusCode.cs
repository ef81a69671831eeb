namespace Beltelio.Lobi.SDK
{
    /// API Response Status Code
    public enum APIStatusCode
    {
        /// 成功
        Success = 0,
        /// ネットワークエラー
        NetworkError = 100,
        /// レスポンスエラー
        ResponseError = 101,
        /// 致命的なエラー
        FatalError = 102
    } // public enum APIStatusCode
} // namespace Beltelio.Lobi.SDK
