/*
 * Holds the fixed set of haiku the app shows and defines their order. GetData builds a fresh list
 * of Haiku objects, each trimmed on construction, and sorts it with CompareTo, which orders by the
 * haiku text. App.Haikus caches the result, and MainPage indexes into that cached list both for
 * its index list box and for display. The sorted position of each haiku is therefore the number
 * held in App.HaikuNumber and saved as LastHaiku across deactivation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Pure_Haiku.ViewModels
{
    /// <summary>
    /// Implements the non-generic IComparable so that List&lt;Haiku&gt;.Sort without a comparer can
    /// order instances, because the default comparer falls back to this interface; comparing with
    /// anything other than a Haiku throws.
    /// </summary>
    public class Haiku : IComparable
    {
        /// <summary>
        /// All three values are set only by the constructor, and the private setters keep them
        /// fixed for code outside the class.
        /// </summary>
        public string Text { get; private set; }
        /// <summary>
        /// Shown under the haiku text by MainPage.DrawHaiku.
        /// </summary>
        public string Attribution { get; private set; }
        /// <summary>
        /// Kept as a trimmed string; ordering ignores it.
        /// </summary>
        public string Keywords { get; private set; }

        /// <summary>
        /// Trimming each argument strips leading and trailing whitespace, so sorting and the
        /// MainPage preview work on the visible text only. Every argument must be non-null, because
        /// Trim is called on each and a null reference throws NullReferenceException before the
        /// object is built.
        /// </summary>
        public Haiku(string Text, string Attribution, string Keywords)
        {
            this.Text = Text.Trim();
            this.Attribution = Attribution.Trim();
            this.Keywords = Keywords.Trim();
        }

        /// <summary>
        /// Returns a new list on every call, filled in source order and then sorted, so the order
        /// of the Add calls below has no effect on the indexes the app uses. Adding or removing an
        /// entry shifts the index of every haiku after it in sorted order, which changes which
        /// haiku a saved LastHaiku value points to.
        /// </summary>
        public static List<Haiku> GetData()
        {
            // A local list, so each caller gets its own instance; App.Haikus swaps its empty list
            // for this one on first access.
            List<Haiku> data = new List<Haiku>();
            // Each entry passes text, attribution and a keyword string. Punctuation inside the
            // text, such as ' - ' or ':', is what the MainPage preview trims back past when its
            // cut lands just after it.
            data.Add(new Haiku("Sick on my journey, only my dreams will wander these desolate moors.", "Basho, death poem", "74"));
            data.Add(new Haiku("A field of cotton - as if the moon had flowered.", "Basho", "79"));
            data.Add(new Haiku("Awakened at midnight by the sound of the water jar, cracking from the ice.", "Basho, trans. Hamill", "80"));
            data.Add(new Haiku("A pattering of rain on the new eaves brings me awake.", "Koji, trans. Chiyoko/Marsh", "81"));
            data.Add(new Haiku("The skylark: it's voice alone fell, leaving nothing behind.", "Ampu, trans. Blyth", "82"));
            data.Add(new Haiku("The silence: the voice of the cicadas penetrates the rocks.", "Basho, trans. Blyth", "83"));
            data.Add(new Haiku("Fields and mountains all taken by snow; nothing remains.", "Joso, trans. Horioka", "84"));
            data.Add(new Haiku("Autumn sunset glow on the playground, where no one plays.", "Koji, trans. Chiyoko/Marsh", "85"));
            data.Add(new Haiku("I kill an ant, and realize my three children have been watching.", "Kato, Shuson", "96"));
            data.Add(new Haiku("From a bathing tub I throw water into the lake - slight muddiness appears.", "Kawahigashi, Hekigodo, 1873-1937", "97"));
            data.Add(new Haiku("Night, and the moon! My neighbor, playing on his flute - out of tune!", "Kójó", "98"));
            data.Add(new Haiku("First autumn morning: the mirror I stare into shows my father's face.", "Murakami, Kijo, 1865-1938.", "99"));
            data.Add(new Haiku("The moment two bubbles are united, they both vanish. A lotus blooms.", "Murakami, Kijo, 1865-1938.", "100"));
            data.Add(new Haiku("In all this cool is the moon also sleeping? There, in the pool?", "Ryusui, 1691-1758.", "103"));
            data.Add(new Haiku("I want to sleep. Swat the flies softly, please.", "Shiki, Masaoka, 1867-1902", "104"));
            data.Add(new Haiku("After killing a spider, how lonely I feel in the cold of night!", "Shiki, Masaoka, 1867-1902", "105"));
            data.Add(new Haiku("For love and for hate I swat a fly, and offer it to an ant.", "Shiki, Masaoka, 1867-1902", "106"));
            data.Add(new Haiku("A mountain village - under the piled-up snow, the sound of water.", "Shiki, Masaoka, 1867-1902", "107"));
            data.Add(new Haiku("Night: and once again while I wait for you, cold wind turns to rain.", "Shiki, Masaoka, 1867-1902", "108"));
            data.Add(new Haiku("The summer river: although there is a bridge, my horse goes through the water.", "Shiki, Masaoka, 1867-1902", "109"));
            data.Add(new Haiku("A lightning flash: between the forest trees I have seen water.", "Shiki, Masaoka, 1867-1902", "110"));
            data.Add(new Haiku("A dead chrysanthemum. And yet, isn't there still something remaining in it?", "Takahama, Kyoshi", "111"));
            data.Add(new Haiku("He says a word, and I say a word - autumn is deepening.", "Takahama, Kyoshi", "112"));
            data.Add(new Haiku("The winds that blow - ask them which leaf on the tree will be next to go.", "Takahama, Kyoshi", "113"));
            data.Add(new Haiku("A gold bug - I hurl it into the darkness and feel the depth of night.", "Takahama, Kyoshi", "114"));
            data.Add(new Haiku("Spring departs. Birds cry. Fishes' eyes are filled with tears.", "Basho", "115"));
            data.Add(new Haiku("Along this road goes no one this autumn eve.", "Basho", "116"));
            data.Add(new Haiku("The autumn full moon: all night long I paced round the lake.", "Basho", "117"));
            data.Add(new Haiku("Winter seclusion: once again I will lean against this post.", "Basho", "118"));
            data.Add(new Haiku("The moon above the snow-covered mountain dropped hailstones.", "Hara", "138"));
            data.Add(new Haiku("The man pulling radishes pointed the way with a radish.", "Issa", "155"));

            data.Add(new Haiku("Those falling blossoms all return to the branch when I watch butterflies.", "Moritake", "253"));
            data.Add(new Haiku("Settling, white dew does not discriminate, each drop it's home.", "Soin", "254"));
            data.Add(new Haiku("First cherry blossoms, a cuckoo, the moon and snow - another year closes.", "Sanpu", "257"));
            data.Add(new Haiku("O Great Buddha, your lap must be filling with these flowers of snow.", "Kikaku", "258"));
            data.Add(new Haiku("Her mate devoured by the cat, the cricket's wife must be mourning.", "Kikaku", "259"));
            data.Add(new Haiku("On Buddha's birthday the orphaned boy will become the temple's child.", "Kikaku", "260"));
            data.Add(new Haiku("In the Emperor's bed, the smell of burnt mosquitoes and erotic whispers.", "Kikaku", "261"));

            data.Add(new Haiku("A single yam leaf contains the entire life of a water drop.", "Kikaku", "262"));

            data.Add(new Haiku("Over the long road the flower-bringer follows - plentiful moonlight.", "Kikaku", "263"));

            data.Add(new Haiku("I begin each day with breakfast greens, tea, and morning glories.", "Kikaku", "264"));
            data.Add(new Haiku("Riding the wide leaf of the banana-tree, the tree-frog clings.", "Kikaku", "265"));
            data.Add(new Haiku("A single leaf falls, then suddenly another, stolen by the breeze.", "Ransetsu", "266"));
            data.Add(new Haiku("A large slug slides slowly, glistening over abandoned armour.", "Ransetsu", "267"));
            data.Add(new Haiku("On the old plum tree, one blossom by one blossom, the spring thaw is born.", "Ransetsu", "268"));
            data.Add(new Haiku("All by itself, that beautiful melon, entirely self-sufficient.", "Ransetsu", "269"));
            data.Add(new Haiku("Without a sound, munching young rice-plant stalks, a caterpillar dines.", "Ransetsu", "270"));
            data.Add(new Haiku("Returning from a funeral I saw this very moon, high above the moor.", "Kyorai", "271"));
            data.Add(new Haiku("For rice-planting women there's nothing left unsoiled but their song.", "Raizan", "272"));
            data.Add(new Haiku("At the break of dawn the well-bucket reels in a camellia bloom.", "Kakei", "273"));
            data.Add(new Haiku("To finally know the plum, use the whole heart too - and your own nose.", "Onitsura", "274"));
            data.Add(new Haiku("The leaping trout sees, far below, a few white clouds as they flow.", "Onitsura", "275"));
            data.Add(new Haiku("True obedience: silently the flowers speak to the inner ear.", "Onitsura", "276"));
            data.Add(new Haiku("The cherry blossoms scatter - we watch, and more cherry blossoms blow.", "Onitsura", "277"));
            data.Add(new Haiku("'Don't touch!' my host cried, then broke off and presented a flowering plum.", "Taigi", "278"));
            data.Add(new Haiku("Since morning glories hold my well-bucket hostage, I beg for water.", "Chiyo", "279"));
            data.Add(new Haiku("After the Dance for the Dead, only pine winds to bring these insect cries.", "Sogetsuni", "280"));
            data.Add(new Haiku("Divine mystery in these autumn leaves that fall on stony buddhas.", "Sogetsuni", "281"));
            data.Add(new Haiku("Life in this world is brief, as time spent sheltered from winter showers.", "Sogi", "282"));
            data.Add(new Haiku("So very still, even cherry blossoms are not stirred by the temple bell.", "Fuhaku", "283"));
            data.Add(new Haiku("In the poor man's house crossing the tatami mats, a cold autumn wind.", "Teiga", "284"));
            data.Add(new Haiku("Only the moon and I on our meeting-bridge, alone, growing cold.", "Kikusha-ni", "285"));
            data.Add(new Haiku("People, more people, scurrying through spring breezes along the rice-field dikes.", "Tayo-jo", "286"));
            data.Add(new Haiku("The moon this evening, and in the whole wide sky not a trace of cloud.", "Socho", "287"));
            data.Add(new Haiku("When the bush warbler sings, the old frog belches his reply.", "Shoha", "288"));
            data.Add(new Haiku("Just when the sermon has finally dirtied my ears - the cuckoo.", "Shoha", "289"));
            data.Add(new Haiku("O autumn winds for me there are no ancient gods, no Buddhas for me.", "Shoha", "290"));
            data.Add(new Haiku("The Skylark School argues with the Frog School, each with its song.", "Shoha", "291"));
            data.Add(new Haiku("The full moon ringed by these innumerable stars, and the sky deep green.", "Shoha", "292"));
            data.Add(new Haiku("In the winter river, discarded, an old dog's carcass.", "Shoha", "293"));
            // No two shown texts are equal, so each haiku has one well-defined sorted position.
            data.Add(new Haiku("The thunderstorm breaks up, one tree lit by setting sun, a cicada cry.", "Shoha", "294"));

            // Sort uses Comparer<Haiku>.Default, which calls CompareTo, giving alphabetical order
            // by text under the current culture's rules. For example, 'A field of cotton...' sorts
            // before 'A gold bug...' because 'f' precedes 'g' at the third character.
            data.Sort();
            return data;
        }

        /// <summary>
        /// Returns a negative number, zero or a positive number as this haiku's text sorts before,
        /// equal to or after the other's text.
        /// </summary>
        public int CompareTo(Object obj)
        {
            // A null argument also fails this test, so null throws too rather than sorting first.
            if (!(obj is Haiku))
            {
                throw new Exception("Can only compare to a Haiku!");
            }
            else
            {
                // string.Compare with two arguments is culture-sensitive and case-sensitive, using
                // the current culture, so the final order can differ between device language
                // settings.
                return string.Compare(this.Text, ((Haiku)obj).Text);
            }
        }
    }

}
