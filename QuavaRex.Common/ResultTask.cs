using System;

namespace QuavaRex.Common
{
    /// <summary>
    /// Outcome of a background task: the value on success, or the exception's message on failure.
    /// </summary>
    public class ResultTask<T>
    {
        public bool IsSucesso { get; private set; }
        public string ErrorMsg { get; private set; }
        public T Tag { get; private set; }

        public void Sucesso(T tag)
        {
            Tag = tag;
            IsSucesso = true;
        }

        public void Falha(Exception ex)
        {
            ErrorMsg = ex.Message;
            IsSucesso = false;
        }
    }
}
