namespace QuaviNia.XTime;

/// <summary>
/// The envelope of every service answer: Code 200 with Data on success, otherwise the code of the
/// refusal (404 not found, 400 refused) with a Message.
/// </summary>
public class ResponseData<T>
{
    public int Code { get; set; } = 200;

    public string Message { get; set; }

    public T Data { get; set; }

    public static ResponseData<T> Success(T data) => new() { Data = data };

    public static ResponseData<T> Fail(int code, string message) => new() { Code = code, Message = message };
}
