/*
 * Contract for a searchable source that reports loading start, errors as text and load completion
 * through callbacks.
 */
using System;

namespace QuavaRex.Controller.DataSources
{
    public interface IDataSource
    {
        Action OnLoading { get; set; }
        Action<string> OnError { get; set; }
        Action OnLoaded { get; set; }
        void Pesquisar(string text);
    }
}
