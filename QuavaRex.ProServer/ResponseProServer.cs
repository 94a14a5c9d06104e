/*
 * Outer reply shape; ObterDados Base64-decodes only the first Result entry.
 */
using System.Collections.Generic;

namespace QuavaRex.ProServer
{
    class ResponseProServer
    {
        public IList<string> Result { get; set; }
    }
}
