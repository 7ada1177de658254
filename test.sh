#!/bin/sh
# Builds CodeAnalyzer, runs it on a one-line sample and checks what it prints for each job.
dotnet build src -o bin -v q -nologo || exit 1
s=$PWD/bin/s.cs p=0 f=0
echo 'namespace N { class A : B { D d = new D(), e = new D(); /* class X */ string s = "class Y"; void F(E e, int i) { if (i > 0) { return new D() { }; } } } }' > "$s"
a=$(dotnet bin/CodeAnalyzer.dll bin/no.cs "$s")
r=$(dotnet bin/CodeAnalyzer.dll /R "$s")
c() { if [ $(echo "$1" | grep -Ec "$2") = $3 ]; then p=$((p+1)); else f=$((f+1)); echo "FAIL: $2"; fi; }
c "$a" "namespace N|class A|function F" 3
c "$a" "class [XY]|function (if|D)" 0
c "$r" "A inherits B|A aggregates D|A uses E" 3
c "$r" "uses int" 0
c "$a" "Can't open bin/no.cs|Processing file /" 2
echo "$p passed, $f failed"
[ $f = 0 ]
