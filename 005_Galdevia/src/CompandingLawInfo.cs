/*
 * Wraps a CompandingLaw value with localised display text, equality by law, and a fixed list of
 * ULAW and ALAW wrappers. FromString is an instance method: it scans that list for an entry whose
 * ToString equals the given text, and otherwise returns a copy holding the current instance's law.
 */
using System;
using System.Collections;

public class CompandingLawInfo
{
    private CompandingLaw _compandingLaw;

    public CompandingLawInfo(CompandingLaw law)
    {
        this._compandingLaw = law;
    }

    public CompandingLawInfo FromString(string value)
    {
        IEnumerator enumerator = CompandingLawInfo.CompandingLaws().GetEnumerator();
        try
        {
            while (enumerator.MoveNext())
            {
                CompandingLawInfo current = (CompandingLawInfo) enumerator.Current;
                // Matches against localised text, so input must be in the current localisation
                // rather than the enum name.
                if (current.ToString() == value)
                {
                    return current;
                }
            }
        }
        finally
        {
            IDisposable disposable = enumerator as IDisposable;
            if (disposable != null)
            {
                disposable.Dispose();
            }
        }
        // Unrecognised text keeps the current value; for example, an ALAW instance given "xyz"
        // returns a new ALAW instance.
        return new CompandingLawInfo(this._compandingLaw);
    }

    public override string ToString()
    {
        return CompandingLawInfo.CompandingLawAsString(this._compandingLaw);
    }

    public override bool Equals(object rhs)
    {
        // Exact type check, so subclasses never compare equal.
        return (((rhs != null) && (rhs.GetType() == typeof(CompandingLawInfo))) && ((rhs as CompandingLawInfo)._compandingLaw == this._compandingLaw));
    }

    public CompandingLaw CompLaw =>
        this._compandingLaw;

    public static string CompandingLawAsString(CompandingLaw law)
    {
        switch (law)
        {
            case CompandingLaw.ULAW:
                return ValidationHelpers.GetLocalisedString("ULAW");

            case CompandingLaw.ALAW:
                return ValidationHelpers.GetLocalisedString("ALAW");
        }
        // Any other law yields the localised unknown text instead of throwing.
        return ValidationHelpers.GetLocalisedString("Unknown CompandingLaw...");
    }

    public static ArrayList CompandingLaws()
    {
        ArrayList list = new ArrayList();
        list.Add(new CompandingLawInfo(CompandingLaw.ULAW));
        list.Add(new CompandingLawInfo(CompandingLaw.ALAW));
        return list;
    }
}
