// Stand-in for the COM ScriptControl (MSScriptControl), which can't be had here.
// Only the members the program calls: Language, AddCode and Eval. It evaluates the VBScript
// arithmetic the calculation formulas use: numbers, + - * / \ ^ Mod, unary minus, parentheses,
// the built-in functions Round, Int, Fix, Abs, Sqr, Sgn, Exp, Log, Sin, Cos, Tan, Atn, CInt,
// CLng, CDbl, and functions that AddCode defines as
//   Function name(arg, ...) <newline or :> name = expression <newline or :> End Function
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;

namespace MSScriptControl
{
    public interface ScriptControl
    {
        string Language { get; set; }
        void AddCode(string code);
        object Eval(string expression);
    }

    public class ScriptControlClass : ScriptControl
    {
        class Funkcja
        {
            public string[] Parametry;
            public string Wyrazenie;
        }

        readonly Dictionary<string, Funkcja> funkcje = new Dictionary<string, Funkcja>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// The language is stored but never read here, so any value behaves as VBScript, unlike the
        /// ScriptControl, which runs code in the language set.
        /// </summary>
        public string Language { get; set; }

        public void AddCode(string code)
        {
            Regex definicja = new Regex(
                @"Function\s+(\w+)\s*\(([^)]*)\)\s*[\r\n:]+\s*(\w+)\s*=(.*?)[\r\n:]+\s*End\s+Function",
                RegexOptions.IgnoreCase | RegexOptions.Singleline);
            // Text that fits no one-line function of this form is skipped without an error here,
            // where the ScriptControl would run it or report its syntax error.
            foreach (Match m in definicja.Matches(code))
            {
                if (!string.Equals(m.Groups[1].Value, m.Groups[3].Value, StringComparison.OrdinalIgnoreCase))
                {
                    throw new ArgumentException("Unsupported function body: " + m.Value);
                }
                Funkcja f = new Funkcja();
                f.Parametry = m.Groups[2].Value.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < f.Parametry.Length; i++)
                {
                    f.Parametry[i] = f.Parametry[i].Trim();
                }
                f.Wyrazenie = m.Groups[4].Value;
                funkcje[m.Groups[1].Value] = f;
            }
        }

        public object Eval(string expression)
        {
            // Eval always gives a Double in this stub, where VBScript gives a subtype such as
            // Integer for 1+2. With no variables defined, an unknown name falls through to Wywolaj
            // and throws, where VBScript would treat it as Empty, that is 0.
            return new Parser(expression, new Dictionary<string, double>(StringComparer.OrdinalIgnoreCase), funkcje).Calosc();
        }

        /// <summary>
        /// Recursive descent over VBScript's precedence: ^, unary minus, * /, \, Mod, + -.
        /// </summary>
        class Parser
        {
            readonly string tekst;
            readonly Dictionary<string, double> zmienne;
            readonly Dictionary<string, Funkcja> funkcje;
            int poz;

            public Parser(string tekst, Dictionary<string, double> zmienne, Dictionary<string, Funkcja> funkcje)
            {
                this.tekst = tekst;
                this.zmienne = zmienne;
                this.funkcje = funkcje;
            }

            public double Calosc()
            {
                double w = Dodawanie();
                Spacje();
                if (poz < tekst.Length)
                {
                    throw new FormatException("Unexpected '" + tekst.Substring(poz) + "' in " + tekst);
                }
                return w;
            }

            void Spacje()
            {
                while (poz < tekst.Length && char.IsWhiteSpace(tekst[poz]))
                {
                    poz++;
                }
            }

            bool Jest(string s)
            {
                Spacje();
                if (string.Compare(tekst, poz, s, 0, s.Length, StringComparison.OrdinalIgnoreCase) != 0)
                {
                    return false;
                }
                // A word operator (Mod) must not run on into a name.
                if (char.IsLetter(s[0]) && poz + s.Length < tekst.Length && char.IsLetterOrDigit(tekst[poz + s.Length]))
                {
                    return false;
                }
                poz += s.Length;
                return true;
            }

            double Dodawanie()
            {
                double w = Modulo();
                while (true)
                {
                    if (Jest("+")) w += Modulo();
                    else if (Jest("-")) w -= Modulo();
                    else return w;
                }
            }

            double Modulo()
            {
                double w = DzielenieCalkowite();
                while (Jest("Mod"))
                {
                    long b = Calkowita(DzielenieCalkowite());
                    w = Calkowita(w) % b;
                }
                return w;
            }

            double DzielenieCalkowite()
            {
                double w = Mnozenie();
                while (Jest("\\"))
                {
                    long b = Calkowita(Mnozenie());
                    w = Calkowita(w) / b;
                }
                return w;
            }

            double Mnozenie()
            {
                double w = Znak();
                while (true)
                {
                    if (Jest("*")) w *= Znak();
                    else if (Jest("/"))
                    {
                        double b = Znak();
                        if (b == 0) throw new DivideByZeroException();
                        w /= b;
                    }
                    else return w;
                }
            }

            double Znak()
            {
                if (Jest("-")) return -Znak();
                if (Jest("+")) return Znak();
                return Potega();
            }

            double Potega()
            {
                double w = Czynnik();
                while (Jest("^"))
                {
                    // The exponent may carry its own sign: 2^-1.
                    double wykladnik = Jest("-") ? -Czynnik() : Czynnik();
                    w = Math.Pow(w, wykladnik);
                }
                return w;
            }

            double Czynnik()
            {
                Spacje();
                if (Jest("("))
                {
                    double w = Dodawanie();
                    if (!Jest(")")) throw new FormatException("Missing ) in " + tekst);
                    return w;
                }
                Match liczba = new Regex(@"\G(\d+\.?\d*|\.\d+)(E[+-]?\d+)?", RegexOptions.IgnoreCase).Match(tekst, poz);
                if (liczba.Success)
                {
                    poz += liczba.Length;
                    return double.Parse(liczba.Value, CultureInfo.InvariantCulture);
                }
                Match nazwa = new Regex(@"\G[A-Za-z_]\w*").Match(tekst, poz);
                if (!nazwa.Success)
                {
                    throw new FormatException("Unexpected '" + tekst.Substring(poz) + "' in " + tekst);
                }
                poz += nazwa.Length;
                List<double> argumenty = new List<double>();
                if (Jest("("))
                {
                    if (!Jest(")"))
                    {
                        do
                        {
                            argumenty.Add(Dodawanie());
                        } while (Jest(","));
                        if (!Jest(")")) throw new FormatException("Missing ) in " + tekst);
                    }
                }
                double wartosc;
                if (argumenty.Count == 0 && zmienne.TryGetValue(nazwa.Value, out wartosc))
                {
                    return wartosc;
                }
                return Wywolaj(nazwa.Value, argumenty);
            }

            double Wywolaj(string nazwa, List<double> a)
            {
                Funkcja f;
                if (funkcje.TryGetValue(nazwa, out f))
                {
                    Dictionary<string, double> lokalne = new Dictionary<string, double>(StringComparer.OrdinalIgnoreCase);
                    for (int i = 0; i < f.Parametry.Length; i++)
                    {
                        // A call with too few arguments gets 0 for the rest here, where VBScript
                        // stops with a wrong-number-of-arguments error.
                        lokalne[f.Parametry[i]] = i < a.Count ? a[i] : 0;
                    }
                    return new Parser(f.Wyrazenie, lokalne, funkcje).Calosc();
                }
                switch (nazwa.ToLowerInvariant())
                {
                    case "round": return Math.Round(a[0], a.Count > 1 ? (int)a[1] : 0, MidpointRounding.ToEven);
                    case "int": return Math.Floor(a[0]);
                    case "fix": return Math.Truncate(a[0]);
                    case "abs": return Math.Abs(a[0]);
                    // Sqr of a negative number and Log of zero or less give NaN or negative
                    // infinity here, where VBScript raises an invalid procedure call.
                    case "sqr": return Math.Sqrt(a[0]);
                    case "sgn": return Math.Sign(a[0]);
                    case "exp": return Math.Exp(a[0]);
                    case "log": return Math.Log(a[0]);
                    case "sin": return Math.Sin(a[0]);
                    case "cos": return Math.Cos(a[0]);
                    case "tan": return Math.Tan(a[0]);
                    case "atn": return Math.Atan(a[0]);
                    case "cint":
                    case "clng": return Math.Round(a[0], MidpointRounding.ToEven);
                    case "cdbl": return a[0];
                }
                throw new MissingMethodException("Type mismatch: '" + nazwa + "'");
            }

            /// <summary>\ and Mod round their operands to whole numbers first, as VBScript does.</summary>
            static long Calkowita(double x)
            {
                return (long)Math.Round(x, MidpointRounding.ToEven);
            }
        }
    }
}
